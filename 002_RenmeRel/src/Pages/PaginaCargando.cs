using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace RenmeRel.Pages
{
    /// <summary>
    /// Indicador de carga que muestran las páginas mientras esperan al servidor.
    /// </summary>
    public class PaginaCargando : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<div class=\"spinner-border text-primary\" role=\"status\"><span class=\"visually-hidden\">Cargando...</span></div>");
        }
    }
}
