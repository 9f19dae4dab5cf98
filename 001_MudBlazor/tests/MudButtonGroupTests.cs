/*
 * Renders MudButtonGroup around two buttons and checks the exact markup: one div with role group,
 * whose class list gains the full-width class only when FullWidth is true.
 */
using Bunit;
using MudBlazor;

public class MudButtonGroupTests : BunitContext
{
    [Theory]
    [InlineData(false, "mud-button-group")]
    [InlineData(true, "mud-button-group mud-button-group-full-width")]
    public void RendersOneGroupHoldingItsButtons(bool fullWidth, string classes)
    {
        var cut = Render<MudButtonGroup>(ps => ps
            .Add(p => p.FullWidth, fullWidth)
            .AddChildContent("<button>Uno</button><button>Dos</button>"));

        cut.MarkupMatches($"""<div class="{classes}" role="group"><button>Uno</button><button>Dos</button></div>""");
    }
}
