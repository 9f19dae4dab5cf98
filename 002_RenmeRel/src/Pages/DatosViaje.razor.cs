/*
 * Builds the trip search screen, where a user picks an origin, a destination and a travel date and
 * then moves on to the /Corridas page. Origin and destination lists come from VentasViewModel and
 * appear in one shared modal. The integer nEvento tells that modal and MuestraModal which list is
 * in use: 1 for origin, 2 for destination, 0 for none. Each pick is written both to local fields,
 * which drive the button labels and the final check, and to the injected selCorrida object.
 * Picking a new origin clears the destination, because the destination list is loaded for the
 * chosen origin. BuscarCorridas navigates only when both node keys are non-zero and a date has
 * been accepted.
 */
using RenmeRel.Models;
using RenmeRel.ViewModels;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using MudBlazor.Services;
using System.ComponentModel.DataAnnotations;
using System.Reflection.Metadata.Ecma335;

namespace RenmeRel.Pages
{
    /// <summary>
    /// Routed at /DatosViaje. The markup is written by hand in BuildRenderTree, so every element
    /// and attribute carries a sequence number that must stay fixed between renders.
    /// </summary>
    [Route("/DatosViaje")]
    public class DatosViaje : ComponentBase
    {
        /// <summary>
        /// These are the button labels. They start as placeholder text and are replaced by the
        /// chosen node name in SelecDestino and SelecOrigen. LimpiaDestino puts the destination
        /// placeholder back.
        /// </summary>
        string cIdDestino = "Destino";
        string cIdOrigen = "Origen";
        /// <summary>
        /// BuildRenderTree reads these flags: mostrarModal shows the origin or destination list,
        /// and mostrarModFecha shows the date picker overlay.
        /// </summary>
        bool mostrarModal = false;
        bool mostrarModFecha = false;
        /// <summary>
        /// Heading of the list modal, set by CargaOrigen or CargaDestino just before the modal
        /// opens.
        /// </summary>
        string cTitPuntos = "";

        /// <summary>
        /// Injected selection object. The chosen origin key, destination key and date are stored
        /// here before navigating to /Corridas.
        /// </summary>
        [Inject]
        CorridaSelecionada selCorrida {  get; set; }

        [Inject]
        NavigationManager navManager { get; set; }

        [Inject]
        SweetAlertService sweetAlertService { get; set; }

        [CascadingParameter]
        public int Tipo { get; set; }

        tbNodo tbNod = new tbNodo();
        /// <summary>
        /// ListNodosOrigen and ListNodosDestino hold the full lists shown in the modal. ListaOrigen
        /// and ListaDestino hold only the entries that match the picked key, and the button label
        /// is taken from them.
        /// </summary>
        List<tbNodo> ListNodosOrigen = new();
        List<tbNodo> ListNodosDestino = new();
        List<tbNodo> ListNodosDestinoTemp = new();
        List<tbNodo> ListaOrigen = new();
        List<tbNodo> ListaDestino = new();

        /// <summary>
        /// Zero means nothing has been picked; BuscarCorridas refuses to continue while either key
        /// is 0.
        /// </summary>
        int nIdOrigen = 0;
        int nIdDestino = 0;

        /// <summary>
        /// Created by the component itself rather than injected; it supplies both node lists.
        /// </summary>
        VentasViewModel Ventas = new();

        /// <summary>
        /// Value bound to the date picker. It changes on every day clicked, but only SelecFecha
        /// copies it into the selection.
        /// </summary>
        DateTime? date = DateTime.Today;
        private MudDatePicker _picker;
        /// <summary>
        /// OnInitialized sets this to today plus 15 days. With MinDate at today, the picker offers
        /// 16 selectable days.
        /// </summary>
        DateTime? maxDate = null;
        DateTime? dateAct = DateTime.Today;

        /// <summary>
        /// FecSelec stays null until a date is accepted, and BuscarCorridas reads that null as "no
        /// date yet". cFecSel is the text shown on the date button.
        /// </summary>
        string FecSelec;
        private string cFecSel = "Fecha";
        string ClassSel = "Selected";
        /// <summary>
        /// Selects which list the points modal works on: 1 for origin, 2 for destination, 0 for
        /// none.
        /// </summary>
        int nEvento = 0 ;
        string cClasFlex = "row d-flex justify-content-center align-items-center v-100";
        /// <summary>
        /// Style of the date button. SelecFecha swaps it for a darker color once a date is
        /// accepted.
        /// </summary>
        string cStyleFec = "background-color:#96DEED; color: #253751;";

        string cDesOrigen;

        /// <summary>
        /// Shows the PaginaCargando overlay; Cargando sets it just before navigation.
        /// </summary>
        bool IsLoading;

        /// <summary>
        /// Pantalla de datos del viaje
        /// </summary>
        /// <param name="builder"></param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outer container. The three overlays below are rendered inside it, after the search
            // card.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.AddMarkupContent(2, "<div class=\"row align-items-center\" style=\"height:24.2vh;\"><div class=\"d-flex justify-content-center\" style=\"padding-top: 10%; padding-bottom: 15%;\"><img src=\"images/Talvirio.png\" style=\"width:50%;\"></div></div>");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row justify-content-center m-1");
            builder.AddAttribute(5, "style", "border: solid; border-radius: 30px; border-color:#a9a9a9");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");
            builder.AddAttribute(8, "style", "height:15vh; padding-top:2%");
            // Each call uses seven sequence numbers starting at its first argument (9–15 and
            // 20–26). The two starts must stay at least seven apart and end below 30, or they
            // collide with the date block.
            BotonPunto(builder, 9, "padding-bottom:2%", cIdOrigen, MuestraOrigen);
            BotonPunto(builder, 20, null, cIdDestino, MuestraDestino);
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "row");
            builder.AddAttribute(32, "style", "height:20vh");
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "d-flex align-items-center");
            builder.OpenElement(35, "button");
            builder.AddAttribute(36, "class", "buttonInicio");
            builder.AddAttribute(37, "style", cStyleFec);
            // Opens the date picker overlay. The button text is cFecSel, which becomes the
            // formatted date once a date is accepted.
            builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MuestraFecha));
            builder.AddContent(39, cFecSel);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(40, "<div class=\"row\" style=\"height:20vh\"></div>");

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "row");
            builder.AddAttribute(43, "style", "height:10vh");
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "d-flex align-items-center");
            builder.OpenElement(46, "button");
            builder.AddAttribute(47, "class", "buttonInicio");
            builder.AddAttribute(48, "style", "background-color:#253751; color: #FFFFFF;");
            // Validation and navigation both happen in BuscarCorridas.
            builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BuscarCorridas));
            builder.AddMarkupContent(50, "Buscar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // Each overlay has its own flag, so more than one can render at once. Each helper uses
            // its own sequence range (100s, 200s, 300s), so none collides with this method's range
            // of 0–51.
            if (IsLoading)
            {
                RenderCargando(builder);
            }

            if (mostrarModal)
            {
                RenderModalPuntos(builder);
            }

            if (mostrarModFecha)
            {
                RenderModalFecha(builder);
            }

            builder.CloseElement();
            builder.AddMarkupContent(51, "<style></style>");
        }

        /// <summary>
        /// Boton de origen o destino
        /// </summary>
        void BotonPunto(RenderTreeBuilder builder, int nSec, string cEstilo, string cTexto, Action accion)
        {
            // Sequence numbers are offsets from nSec. When cEstilo is null the style attribute at
            // nSec+2 is skipped, which is allowed because sequence numbers only need to increase,
            // not to be contiguous.
            builder.OpenElement(nSec, "div");
            builder.AddAttribute(nSec + 1, "class", "d-flex align-items-start");
            if (cEstilo != null)
            {
                builder.AddAttribute(nSec + 2, "style", cEstilo);
            }
            builder.OpenElement(nSec + 3, "button");
            builder.AddAttribute(nSec + 4, "class", "Selected");
            // The Action is wrapped in an EventCallback, so the component re-renders after the
            // click handler returns.
            builder.AddAttribute(nSec + 5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, accion));
            builder.AddContent(nSec + 6, cTexto);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Pantalla de espera
        /// </summary>
        void RenderCargando(RenderTreeBuilder builder)
        {
            // Full-screen overlay shown while IsLoading is true. It wraps the PaginaCargando
            // component and passes it no parameters.
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "modal1");
            builder.AddAttribute(102, "tabindex", "-1");
            builder.AddAttribute(103, "style", "display:block;");
            builder.OpenElement(104, "div");
            builder.AddAttribute(105, "class", "row justify-content-center");
            builder.OpenElement(106, "div");
            builder.AddAttribute(107, "class", "modal-body");
            builder.OpenElement(108, "div");
            builder.AddAttribute(109, "class", "row");
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "col d-flex justify-content-center align-items-center");
            builder.OpenComponent<PaginaCargando>(112);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Modal de puntos de origen o destino
        /// </summary>
        void RenderModalPuntos(RenderTreeBuilder builder)
        {
            // display:block shows the modal without Bootstrap's script; mostrarModal decides
            // whether it is rendered at all.
            builder.OpenElement(200, "div");
            builder.AddAttribute(201, "class", "modal");
            builder.AddAttribute(202, "tabindex", "-1");
            builder.AddAttribute(203, "style", "display:block; background-color: rgba(0,0,0,0.6);");
            builder.OpenElement(204, "div");
            builder.AddAttribute(205, "class", "modal-dialog modal-dialog-centered");
            builder.OpenElement(206, "div");
            builder.AddAttribute(207, "class", "modal-content");

            builder.OpenElement(208, "div");
            builder.AddAttribute(209, "class", "modal-header");
            builder.OpenElement(210, "div");
            builder.AddAttribute(211, "class", "text-center");
            builder.OpenElement(212, "p");
            builder.AddAttribute(213, "class", "tit_Or_De");
            builder.AddAttribute(214, "style", "color: #253751; font-weight: bold;");
            builder.AddContent(215, cTitPuntos);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(216, "button");
            builder.AddAttribute(217, "type", "button");
            builder.AddAttribute(218, "class", "btn-close");
            builder.AddAttribute(219, "style", "height:48px;");
            builder.AddAttribute(220, "data-bs-dismiss", "modal");
            builder.AddAttribute(221, "aria-label", "Close");
            // Both the close icon and the Regresar button call CloseDialog. CloseDialog resets
            // nEvento and hides the modal without changing any selection.
            builder.AddAttribute(222, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDialog));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(224, "div");
            builder.AddAttribute(225, "class", "modal-body");
            builder.OpenElement(226, "div");
            builder.AddAttribute(227, "class", "text-center");

            // The body lists origins when nEvento is 1 and destinations when it is 2. With 0, or
            // with an empty list, the body stays empty.
            if (nEvento == 1)
            {
                if (ListNodosOrigen.Count > 0)
                {
                    // Every row reuses sequence numbers 230–239. Without a key, Blazor matches
                    // rows by position, so a reloaded list updates the existing rows in place.
                    foreach (tbNodo item in ListNodosOrigen)
                    {
                        builder.OpenElement(230, "div");
                        builder.AddAttribute(231, "class", "row");
                        builder.AddMarkupContent(232, "<div class=\"row\"><br></div>");
                        builder.OpenElement(233, "div");
                        builder.AddAttribute(234, "class", "col");
                        builder.OpenElement(235, "button");
                        builder.AddAttribute(236, "type", "button");
                        builder.AddAttribute(237, "class", "buttonOrig");
                        // The lambda captures the loop variable item. In a C# foreach each
                        // iteration gets its own variable, so each button passes its own node key.
                        builder.AddAttribute(238, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelecOrigen(item.nCveNod)));
                        builder.AddContent(239, item.cNomNod);
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                }
            }
            else if (nEvento == 2 && ListNodosDestino.Count > 0)
            {
                foreach (tbNodo item in ListNodosDestino)
                {
                    builder.OpenElement(240, "div");
                    builder.AddAttribute(241, "class", "row");
                    builder.AddMarkupContent(242, "<div class=\"row\"><br></div>");
                    builder.OpenElement(243, "div");
                    builder.AddAttribute(244, "class", "col");
                    builder.OpenElement(245, "button");
                    builder.AddAttribute(246, "class", "buttonOrig");
                    // Follows the same pattern as the origin rows, with sequence numbers 240–248
                    // and SelecDestino as the handler.
                    builder.AddAttribute(247, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelecDestino(item.nCveNod)));
                    builder.AddContent(248, item.cNomNod);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(260, "div");
            builder.AddAttribute(261, "class", "modal-footer");
            builder.OpenElement(262, "div");
            builder.AddAttribute(263, "class", "col-auto");
            builder.OpenElement(264, "button");
            builder.AddAttribute(265, "type", "button");
            builder.AddAttribute(266, "class", "btn btn-outline-danger boton_regresar");
            builder.AddAttribute(267, "style", "border:0; font-weight: bold");
            builder.AddAttribute(268, "data-bs-dismiss", "modal");
            builder.AddAttribute(269, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDialog));
            builder.AddContent(270, "Regresar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Modal de seleccion de fecha
        /// </summary>
        void RenderModalFecha(RenderTreeBuilder builder)
        {
            // Overlay that holds a static, inline MudDatePicker. Its actions area supplies the
            // Aceptar and Regresar buttons.
            builder.OpenElement(300, "div");
            builder.AddAttribute(301, "class", "modal");
            builder.AddAttribute(302, "tabindex", "-1");
            builder.AddAttribute(303, "style", "display:block; background-color: rgba(0,0,0,0.6);");
            builder.OpenElement(304, "div");
            builder.AddAttribute(305, "class", "col d-flex justify-content-center align-items-center");
            builder.OpenComponent<MudItem>(306);
            builder.AddComponentParameter(307, "xs", 13);
            builder.AddAttribute(308, "ChildContent", (RenderFragment)(contenido =>
            {
                contenido.OpenComponent<MudDatePicker>(309);
                contenido.AddComponentParameter(310, "PickerVariant", PickerVariant.Static);
                contenido.AddComponentParameter(311, "S", true);
                // MinDate of today and MaxDate of today plus 15 limit which days can be picked.
                contenido.AddComponentParameter(312, "MinDate", dateAct);
                contenido.AddComponentParameter(313, "MaxDate", maxDate);
                contenido.AddComponentParameter(314, "FirstDayOfWeek", (DayOfWeek?)DayOfWeek.Monday);
                contenido.AddComponentParameter(315, "TitleDateFormat", "ddd dd MMMM");
                contenido.AddComponentParameter(316, "Margin", Margin.Dense);
                contenido.AddComponentParameter(317, "Date", date);
                // Each click on a day writes straight into date; nothing is committed until
                // Aceptar runs SelecFecha.
                contenido.AddComponentParameter(318, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, valor => date = valor));
                // PickerActions is a template that receives the picker as its context. The context
                // is not used; the buttons call this component's own handlers.
                contenido.AddAttribute(319, "PickerActions", (RenderFragment<MudPicker<DateTime?>>)(context => acciones =>
                {
                    acciones.OpenComponent<MudButton>(320);
                    acciones.AddComponentParameter(321, "Class", "mr-auto align-self-start");
                    acciones.AddComponentParameter(322, "Color", Color.Secondary);
                    acciones.AddComponentParameter(323, "Style", "font-weight:bold; height:48px;");
                    acciones.AddComponentParameter(324, "Size", Size.Medium);
                    acciones.AddComponentParameter(325, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SelecFecha));
                    acciones.AddAttribute(326, "ChildContent", (RenderFragment)(texto => texto.AddContent(327, " Aceptar ")));
                    acciones.CloseComponent();

                    acciones.OpenComponent<MudButton>(328);
                    acciones.AddComponentParameter(329, "Class", "row-cols-2 align-self-end");
                    acciones.AddComponentParameter(330, "Color", Color.Secondary);
                    acciones.AddComponentParameter(331, "Style", "font-weight:bold; height:48px; ");
                    acciones.AddComponentParameter(332, "Size", Size.Medium);
                    // Regresar closes the overlay but leaves date at the last clicked day.
                    // Reopening the picker shows that day, while the button text keeps the date
                    // accepted earlier.
                    acciones.AddComponentParameter(333, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CerrarFecha));
                    acciones.AddAttribute(334, "ChildContent", (RenderFragment)(texto => texto.AddContent(335, " Regresar ")));
                    acciones.CloseComponent();
                }));
                // Stores the picker instance in _picker so Today can call GoToDate on it.
                contenido.AddComponentReferenceCapture(336, valor => _picker = (MudDatePicker)valor);
                contenido.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Any exception during setup is caught and discarded, leaving maxDate null and the
            // picker with no upper limit.
            try
            {
                // date starts at today, so it has a value here; the booking window ends 15 days
                // later.
                maxDate = date.Value.AddDays(15);
                CargaOrigenInicio();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Selecionar la fecha    
        /// </summary>
        async Task Today() => await _picker.GoToDate(DateTime.Today);


        void CargaOrigenInicio()
        {            
            // Resets the origin key so that BuscarCorridas treats the origin as not yet chosen.
            nIdOrigen = 0;
        }

        /// <summary>
        /// Carga Nodos de origen
        /// </summary>
        void CargaOrigen()
        {
            try
            {
                // The title is set before the load, so if the load throws, the modal still opens
                // with the Origen heading and the previous list.
                cTitPuntos = "Origen";
                ListNodosOrigen = Ventas.CargaOrigen();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Carga Destino
        /// </summary>
        void CargaDestino()
        {
            try
            {
                cTitPuntos = "Destino";
                // Destinations are fetched for the current origin key, which is 0 until an origin
                // is picked. This runs every time the destination modal opens.
                ListNodosDestino = Ventas.CargaDestino(nIdOrigen);
            }
            catch(Exception)
            { 
            
            }
        }

        /// <summary>
        /// Cerrar modal
        /// </summary>
        void CloseDialog()
        {
            try
            {
                // With nEvento back at 0, no list is chosen until MuestraOrigen or MuestraDestino
                // sets it again.
                nEvento = 0;
                mostrarModal = false;
                this.StateHasChanged();
            }
            catch (Exception)
            {
                
            }
        }

        void CloseDialogFec()
        {
            try
            {
                mostrarModFecha = false;
                this.StateHasChanged();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Muestra modal
        /// </summary>
        async Task MuestraModal()
        {
            // Nothing in this method awaits, so it runs synchronously even when callers do not
            // await it. The modal flag and the loaded list are both in place before the render
            // requested at the end.
            mostrarModal = true;

            // The caller must set nEvento before this runs; with any other value the modal opens
            // with an empty body.
            if (nEvento == 1)
            {
                CargaOrigen();
            }
            else if (nEvento == 2)
            {
                CargaDestino();
            }            
            
            this.StateHasChanged();
        }


        /// <summary>
        /// Desde donde;
        /// </summary>
        void MuestraOrigen()
        {
            try
            {
                // nEvento is set before MuestraModal because that method reads it to decide which
                // list to load.
                nEvento = 1;
                MuestraModal();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Hacia donde;
        /// </summary>
        void MuestraDestino()
        {
            try
            {
                // Same order as MuestraOrigen, with 2 selecting the destination list.
                nEvento = 2;
                MuestraModal();
            }
            catch(Exception)
            {
                
            }
        }

        /// <summary>
        /// Seleecionar id origen
        /// </summary>
        /// <param name="nIdOri"></param>
        void SelecOrigen(int nIdOri)
        {
            try
            {
                nEvento = 0;
                // The key is stored even when ListNodosOrigen is empty. In that case the label and
                // selCorrida are left unchanged.
                nIdOrigen = nIdOri;
                
                if (ListNodosOrigen.Count > 0)
                {
                    // Destinations depend on the origin, so picking an origin resets the
                    // chosen destination, its label and list.
                    LimpiaDestino();
                    ListaOrigen = ListNodosOrigen.Where(x => x.nCveNod == nIdOrigen).ToList();

                    // First throws if no node has this key. The catch then skips CloseDialog, so
                    // the modal stays open with nIdOrigen already changed.
                    cIdOrigen = ListaOrigen.Select(x => x.cNomNod).First();
                    selCorrida.NodoOrigenSeleccionado = nIdOrigen;
                }

                CloseDialog();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Seleccionar id Destino
        /// </summary>
        /// <param name="nIdDes"></param>
        void SelecDestino(int nIdDes)
        {
            try
            {
                nEvento = 0;
                nIdDestino = nIdDes;

                if (ListNodosDestino.Count > 0)
                {
                    ListaDestino = ListNodosDestino.Where(x => x.nCveNod == nIdDestino).ToList();

                    // Takes the matching node's name for the button label. For example, picking
                    // key 7 from a list that holds a node with nCveNod 7 shows that node's
                    // cNomNod.
                    cIdDestino = ListaDestino.Select(x => x.cNomNod).First();

                    // Only the destination key is written to selCorrida here; SelecOrigen wrote
                    // the origin earlier.
                    selCorrida.NodoDestinoSeleccionado = nIdDestino;
                }

                CloseDialog();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Limpiar destinos
        /// </summary>
        void LimpiaDestino()
        {
            // Clears every trace of the chosen destination except ListNodosDestino, which
            // CargaDestino replaces the next time the destination modal opens.
            ListaDestino.Clear();
            nIdDestino = 0;
            selCorrida.NodoDestinoSeleccionado = 0;
            cIdDestino = "Destino";
            this.StateHasChanged();
        }

        void MuestraFecha()
        {
            try
            {
                // Only raises the flag; the picker keeps whatever date was last clicked or
                // accepted.
                mostrarModFecha = true;

                this.StateHasChanged();
            }
            catch (Exception)
            {
                
            }
        }

        void CerrarFecha()
        {
            try
            {
                // Hides the overlay without touching date, FecSelec or selCorrida.
                mostrarModFecha = false;

                this.StateHasChanged();
            }
            catch (Exception)
            {
                
            }
        }

        void SelecFecha()
        {
            try
            {
                // date.Value throws if date is null, and the catch then leaves the overlay open.
                // Because date starts at today, pressing Aceptar without clicking a day accepts
                // today.
                DateTime fechaSeleccionada = date.Value;
                // BuscarCorridas only needs FecSelec to be non-null; its text follows the current
                // culture.
                FecSelec = fechaSeleccionada.ToString();
                // The button shows the day, month and four-digit year separated by slashes with
                // spaces around them.
                cFecSel = date.Value.ToString("dd /  MM  / yyyy");
                selCorrida.FechaSeleccionada = date.Value;
                cStyleFec = "background-color:#02779e; color: #e4e5e9;";
                CerrarFecha();                
            }
            catch (Exception)
            {
                
            }
        }

        async Task BuscarCorridas()
        {
            // The same message is used for every missing choice, so the user is not told which
            // choice is missing.
            string cMensaje = "Existen Datos por Seleccionar...";
            try
            {
                // Both node keys must be non-zero and a date must be accepted. The node keys are
                // checked first, then the date.
                if(nIdOrigen != 0 && nIdDestino != 0)
                {
                    if(FecSelec != null)
                    {
                        // The loading overlay is shown before navigating. With forceLoad false,
                        // the navigation stays inside the app instead of reloading the page.
                        await Cargando();
                        navManager.NavigateTo("/Corridas", false);
                    }
                    else
                    {
                        await sweetAlertService.FireAsync("Notificación", cMensaje, SweetAlertIcon.Info);
                    }
                }
                else
                {
                    await sweetAlertService.FireAsync("Notificación", cMensaje, SweetAlertIcon.Info);
                }
            }
            catch (Exception)
            {
                
            }
        }

        async Task Cargando()
        {
            try
            {
                // The flag is set before the await, so event handling re-renders with the overlay
                // visible while the delay runs.
                IsLoading = true;

                // The 800 ms delay only keeps the overlay on screen before NavigateTo; it does not
                // wait for any data.
                await Task.Delay(800);
            }
            catch (Exception)
            {
                
            }
        }
    }
}
