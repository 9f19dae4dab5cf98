/*
 * Wraps every routed page in a MudBlazor shell. It renders the theme, popover, dialog and snackbar
 * providers once at the top of the tree, then places the page's Body inside a div.page >
 * article.content container.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace RenmeRel.Shared
{
    public class MainLayout : LayoutComponentBase
    {
        /// <summary>
        /// Light mode uses a fixed primary colour, dark mode uses a MudBlazor blue, and the left
        /// and right drawers get fixed widths. The theme object is built once per layout instance
        /// and handed to MudThemeProvider.
        /// </summary>
        MudTheme MyCustomTheme = new MudTheme()
        {
            PaletteLight = new MudBlazor.PaletteLight
            {
                Primary = "#253751"
            },
            PaletteDark = new MudBlazor.PaletteDark
            {
                Primary = MudBlazor.Colors.Blue.Lighten1,
            },
            LayoutProperties = new LayoutProperties()
            {
                DrawerWidthLeft = "260px",
                DrawerWidthRight = "300px"
            },
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudThemeProvider>(0);
            builder.AddComponentParameter(1, "Theme", MyCustomTheme);
            builder.CloseComponent();

            builder.OpenComponent<MudPopoverProvider>(3);
            builder.CloseComponent();

            builder.OpenComponent<MudDialogProvider>(5);
            builder.CloseComponent();

            builder.OpenComponent<MudSnackbarProvider>(7);
            builder.CloseComponent();

            // Sequence numbers skip values but stay the same on every call, which the renderer's
            // diff relies on.
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "page");
            builder.OpenElement(12, "article");
            builder.AddAttribute(13, "class", "content");
            builder.AddContent(15, Body);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
