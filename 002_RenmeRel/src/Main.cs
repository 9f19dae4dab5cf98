using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using RenmeRel.Shared;

namespace RenmeRel
{
    /// <summary>
    /// Blazor root: routes to the pages of this assembly with MainLayout, and cascades the app
    /// type (1 Android, 2 iOS) that the version check and the layouts read. When a new
    /// `MainPage` is put up, it loads the start page afresh, as the phone's new web view does.
    /// </summary>
    public class Main : ComponentBase, IDisposable
    {
        public const int Tipo = 1;

        [Inject]
        NavigationManager Navegacion { get; set; }

        protected override void OnInitialized() => MainPage.Puesta += VolverAlInicio;

        void VolverAlInicio() => _ = InvokeAsync(() => Navegacion.NavigateTo("/", true));

        public void Dispose() => MainPage.Puesta -= VolverAlInicio;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<int>>(0);
            builder.AddComponentParameter(1, "Value", Tipo);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(router =>
            {
                router.OpenComponent<Router>(3);
                router.AddComponentParameter(4, "AppAssembly", typeof(Main).Assembly);
                router.AddComponentParameter(5, "Found", (RenderFragment<Microsoft.AspNetCore.Components.RouteData>)(routeData => view =>
                {
                    view.OpenComponent<RouteView>(6);
                    view.AddComponentParameter(7, "RouteData", routeData);
                    view.AddComponentParameter(8, "DefaultLayout", typeof(MainLayout));
                    view.CloseComponent();
                }));
                router.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
