/*
 * Builds the whole HTML document in code: a head with the meta tags, the Bootstrap and MudBlazor
 * styles and a HeadOutlet, then a body holding Main followed by the SweetAlert2, MudBlazor and
 * Blazor scripts. HeadOutlet and Main both get the interactive server render mode with
 * prerendering off, so neither is rendered until the circuit is up.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace RenmeRel
{
    /// <summary>
    /// Host page standing in for the phone's web view: it loads the styles and scripts and
    /// renders `Main` interactively on the server, without prerendering.
    /// </summary>
    public class HostPage : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<!DOCTYPE html>");
            builder.OpenElement(1, "html");
            builder.AddAttribute(2, "lang", "es-MX");
            builder.OpenElement(3, "head");
            builder.AddMarkupContent(4, "<meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\"><base href=\"/\">" +
                "<link rel=\"stylesheet\" href=\"lib/bootstrap/dist/css/bootstrap.min.css\"><link rel=\"stylesheet\" href=\"_content/MudBlazor/MudBlazor.min.css\">");
            builder.OpenComponent<HeadOutlet>(5);
            // HeadOutlet takes the same render mode as Main, so head content set by the
            // interactive pages reaches it.
            builder.AddComponentRenderMode(new Microsoft.AspNetCore.Components.Web.InteractiveServerRenderMode(false));
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(6, "body");
            builder.OpenComponent<Main>(7);
            builder.AddComponentRenderMode(new Microsoft.AspNetCore.Components.Web.InteractiveServerRenderMode(false));
            builder.CloseComponent();
            // The lib/ paths are served from node_modules by Program.cs; blazor.web.js comes last,
            // after the libraries and after Main.
            builder.AddMarkupContent(8, "<script src=\"lib/sweetalert2/dist/sweetalert2.all.min.js\"></script><script src=\"_content/CurrieTechnologies.Razor.SweetAlert2/sweetAlert2.js\"></script><script src=\"_content/MudBlazor/MudBlazor.min.js\"></script><script src=\"_framework/blazor.web.js\"></script>");
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
