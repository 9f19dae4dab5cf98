/*
 * Renders a MudButtonGroup to an HTML string with a standalone HtmlRenderer and prints it. It then
 * writes a MouseEventArgs to JSON through WebEventJsonContext, reads that JSON back and prints
 * both the JSON and the restored values.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using MudBlazor;

// A full-width group holding two buttons, rendered to HTML.
await using var renderer = new HtmlRenderer(new ServiceCollection().BuildServiceProvider(), NullLoggerFactory.Instance);
// Rendering has to run on the renderer's dispatcher, so the component is rendered inside
// InvokeAsync and only the finished HTML string is returned from it.
var html = await renderer.Dispatcher.InvokeAsync(async () =>
{
    var parameters = ParameterView.FromDictionary(new Dictionary<string, object?>
    {
        [nameof(MudButtonGroup.FullWidth)] = true,
        [nameof(MudButtonGroup.ChildContent)] = (RenderFragment)(b => b.AddMarkupContent(0, "<button>Uno</button><button>Dos</button>")),
    });
    return (await renderer.RenderComponentAsync<MudButtonGroup>(parameters)).ToHtmlString();
});
Console.WriteLine(html);

// A MouseEventArgs written through WebEventJsonContext and read back.
var context = new WebEventJsonContext(new JsonSerializerOptions());
var click = new MouseEventArgs { Type = "click", ClientX = 12.5, ClientY = 40, Buttons = 1, Detail = 1, CtrlKey = true };
// Passing the context makes the serializer use WebEventJsonContext's MouseEventArgs metadata for
// both the write and the read below.
var json = JsonSerializer.Serialize(click, typeof(MouseEventArgs), context);
Console.WriteLine(json);
var back = (MouseEventArgs)JsonSerializer.Deserialize(json, typeof(MouseEventArgs), context)!;
Console.WriteLine($"read back: Type={back.Type} ClientX={back.ClientX} ClientY={back.ClientY} Buttons={back.Buttons} Detail={back.Detail} CtrlKey={back.CtrlKey}");
