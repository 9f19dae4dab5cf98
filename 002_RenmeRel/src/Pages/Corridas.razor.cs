/*
 * Shows the runs for the origin, destination and date held in the shared CorridaSelecionada,
 * loading them once when the page starts. Until that load ends the page shows a loading state.
 * After it, the page shows a no-connection notice when the list is null, a no-runs notice when it
 * is empty, or one clickable row per run. Clicking a row passes the run to
 * CorridasViewModel.EnviarCorrida. Only when that call accepts the run does the page record the
 * session's hold time on the server and move to /Asientos.
 */
using RenmeRel.Models;
using RenmeRel.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace RenmeRel.Pages
{
    /// <summary>
    /// Lista las corridas del viaje y día elegidos en DatosViaje, con su precio y asientos libres.
    /// Al elegir una se aparta el tiempo de la sesión y se pasa a /Asientos.
    /// </summary>
    [Route("/Corridas")]
    public class Corridas : ComponentBase
    {
        /// <summary>
        /// Registered as scoped, so each browser circuit keeps its own selection across pages.
        /// </summary>
        [Inject]
        CorridaSelecionada selCorrida { get; set; }

        [Inject]
        NavigationManager navManager { get; set; }

        [CascadingParameter]
        public int Tipo { get; set; }

        CorridasViewModel CorridasView = new CorridasViewModel();
        List<tbCorrida> ListaCorridas;
        /// <summary>
        /// Starts true so that the first render, which comes before OnInitializedAsync finishes,
        /// shows PaginaCargando.
        /// </summary>
        bool IsLoading = true;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.AddMarkupContent(2, "<div class=\"row justify-content-around\" style=\"background-color:#253751; height:11vh;\"><div class=\"text-center\"><p class=\"h1\" style=\"color:#ffffff\">Corridas</p></div></div>");

            if (IsLoading)
            {
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "row");
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "col d-flex justify-content-center align-items-center");
                builder.OpenComponent<PaginaCargando>(7);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
            else if (ListaCorridas == null)
            {
                // A null list means the load failed, which is told apart from an empty list
                // meaning there are no runs that day.
                builder.AddMarkupContent(32, "<div class=\"row\"><div class=\"col-12 text-center\"><p class=\"h3\" style=\"color: #E40808;\">No hay conexión, Intente mas tarde</p></div></div>");
            }
            else if (ListaCorridas.Count == 0)
            {
                builder.AddMarkupContent(8, "<div class=\"row\"><div class=\"col-12 text-center\"><p class=\"h3\" style=\"color: #E40808;\">No hay corridas disponibles para ese día</p></div></div>");
            }
            else
            {
                // Every row reuses sequence numbers 9 to 23, which is allowed because sequence
                // numbers name the source position, not the instance.
                foreach (tbCorrida corrida in ListaCorridas)
                {
                    builder.OpenElement(9, "div");
                    builder.AddAttribute(10, "class", "row border rounded m-2 p-2 corrida");
                    // Each foreach pass has its own corrida variable, so every row's lambda sends
                    // its own run.
                    builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SeleccionaCorrida(corrida)));
                    builder.OpenElement(12, "div");
                    builder.AddAttribute(13, "class", "col-3 h4");
                    // 24-hour time, so a 6 a.m. departure shows as 06:00.
                    builder.AddContent(14, corrida.dHorEvn.ToString("HH:mm"));
                    builder.CloseElement();
                    builder.OpenElement(15, "div");
                    builder.AddAttribute(16, "class", "col-5");
                    builder.AddContent(17, corrida.cNomNod + " - " + corrida.cNomDes);
                    builder.CloseElement();
                    builder.OpenElement(18, "div");
                    builder.AddAttribute(19, "class", "col-2");
                    // Currency in the es-MX culture set at startup, so 250 shows as $250.00.
                    builder.AddContent(20, corrida.nPromo.ToString("C"));
                    builder.CloseElement();
                    builder.OpenElement(21, "div");
                    builder.AddAttribute(22, "class", "col-2");
                    builder.AddContent(23, corrida.nAsientos + " libres");
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "row");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "col-12 text-center");
            builder.OpenElement(28, "button");
            builder.AddAttribute(29, "class", "btn btn-secondary");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Regresar));
            builder.AddContent(31, "Regresar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // Reads the selection left in the scoped service; CargaCorridas yields null when the
            // server cannot be reached, which the render branches handle.
            ListaCorridas = await CorridasView.CargaCorridas(selCorrida.NodoOrigenSeleccionado, selCorrida.NodoDestinoSeleccionado, selCorrida.FechaSeleccionada);
            // Cleared once the awaited load returns, null or not, so the page leaves the loading
            // state either way.
            IsLoading = false;
        }

        async Task SeleccionaCorrida(tbCorrida corrida)
        {
            // When EnviarCorrida refuses the run, nothing is held and the page stays as it is.
            if (CorridasView.EnviarCorrida(corrida, selCorrida))
            {
                // The hold is recorded before navigating, so /Asientos opens with the session time
                // already set on the server.
                await CorridasView.InsertaReservaTime(selCorrida);
                navManager.NavigateTo("/Asientos");
            }
        }

        void Regresar()
        {
            navManager.NavigateTo("/DatosViaje");
        }
    }
}
