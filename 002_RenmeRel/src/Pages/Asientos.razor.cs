/*
 * Renders a seat-picking page for one trip held in the injected CorridaSelecionada, building its
 * markup by hand in BuildRenderTree while a ten-minute countdown runs. On start it restores
 * tickets already in the shared purchase, then loads the discount list, the prices and the
 * occupied seats. Clicking a free seat opens a modal of discounts, and choosing one re-reads the
 * occupied seats before AsientosViewModel is asked to reserve the seat. ListSelec is the working
 * selection, ListaBoletos is its per-discount summary, and TotalCompra is re-read from the shared
 * purchase after changes. Seat numbers come from counter fields that rendering advances, so the
 * page resets them before it asks for a redraw.
 */
using RenmeRel.Models;
using RenmeRel.Services;
using RenmeRel.ViewModels;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RenmeRel.Pages
{
    /// <summary>
    /// Implements IDisposable so that Blazor disposes the countdown timer when the page leaves the
    /// render tree.
    /// </summary>
    [Route("/Asientos")]
    public class Asientos : ComponentBase, IDisposable
    {
        /// <summary>
        /// Running seat number for the left column. BuildRenderTree draws that column only while
        /// this is 0, and one render advances it to 44, or to 42 in the eleven-row layout. It must
        /// therefore be set back to 0 before the next render, or the left seats are not drawn.
        /// </summary>
        public int nNumAsi { get; set; } = 0;
        /// <summary>
        /// Running seat number for the right column, which starts and resets at 2. A ten-row render
        /// leaves it at 40 and an eleven-row render leaves it at 44, so the right column likewise
        /// draws only after a reset to 2.
        /// </summary>
        private int nNumAsi2 = 2;

        /// <summary>
        /// Holds the last label produced by NumeroMostrar2.
        /// </summary>
        private string cNumAsi2 = "0";
        private string cClassRow = "row";
        /// <summary>
        /// Image paths for the free, selected and occupied seat states; the legend in the price
        /// column reuses them.
        /// </summary>
        private string cRutaImg = "images/Disponible.png";
        private string cRutaSel = "images/Seleccionado.png";
        private string cRutaOcu = "images/Ocupado.png";
        /// <summary>
        /// Layout classes for the two outer divs; OnInitializedAsync assigns them again.
        /// </summary>
        private string cClassCont = "row justify-content-center";
        private string cClasDivCon = "container-fluid";

        /// <summary>
        /// Rows drawn in the left and right seat columns. They default to 12 and 10, and the
        /// alternate layout set up in OnInitializedAsync sets both to 11, so both layouts number
        /// seats 1 to 44.
        /// </summary>
        private int recorref1 = 12;
        private int recorref2 = 10;

        private List<int> ListAsiCol1 = new List<int>();
        /// <summary>
        /// Seats chosen on this page, one entry per seat. It is seeded from the shared purchase and
        /// replaced by the list that InsertaAsientos returns. ChecaCantidadAsi limits it to four
        /// entries.
        /// </summary>
        private List<BoletoSeleccionado> ListSelec = new List<BoletoSeleccionado>();
        /// <summary>
        /// One row per discount name, each with a ticket count and a summed price; AgrupaBoletos
        /// rebuilds it from ListSelec.
        /// </summary>
        private List<ListaBoletos> ListaBoletos = new List<ListaBoletos>();
        /// <summary>
        /// Discount choices offered in the modal, one clickable block each.
        /// </summary>
        private List<Descuentos> ListDesc = new List<Descuentos>();

        /// <summary>
        /// Controls whether the discount modal is rendered; nAsiSelec is the seat waiting for a
        /// discount choice.
        /// </summary>
        private bool mostrarModal = false;
        private int nAsiSelec = 0;

        private AsientosViewModel Asi = new AsientosViewModel();
        /// <summary>
        /// Starts as an empty list rather than null, so the full page renders before the first
        /// query returns. A null value switches the page to the no-connection view.
        /// </summary>
        private List<AsientosOcupados> ListOcupados = [];
        /// <summary>
        /// Unit prices copied from selCorrida for the price column; TotalCompra is the purchase
        /// total shown in the header.
        /// </summary>
        private decimal CostoAdulto = 0;
        private decimal CostoInapam = 0;
        private decimal CostoNino = 0;
        private decimal TotalCompra = 0;
        /// <summary>
        /// Shows the loading overlay while the page waits before leaving for the trip list.
        /// </summary>
        private bool IsLoading = false;
        private int nDesSelec = 0;
        /// <summary>
        /// Origin and destination nodes of the selected trip; empAPV records whether they selected
        /// the alternate seat layout.
        /// </summary>
        private int origenAsiento = 0;
        private int destinoAsiento = 0;
        private bool empAPV = false;
        /// <summary>
        /// Time left on the countdown, kept as a TimeOnly and shown as minutes and seconds.
        /// </summary>
        private TimeOnly TimerMinutos;
        private System.Timers.Timer timer;
        /// <summary>
        /// Used only when the countdown expires, to release the trip's reservations.
        /// </summary>
        EliminaReservaciones EliminaReserva = new EliminaReservaciones();

        /// <summary>
        /// Cascaded value. 1 selects the shorter 70vh seat area, any other value the 76vh one, and
        /// 0 also adds a flex style to body.
        /// </summary>
        [CascadingParameter]
        public int Tipo { get; set; }

        [Inject]
        private SweetAlertService sweetAlertService { get; set; }

        /// <summary>
        /// Shared trip state that supplies the nodes, the prices, the purchase with its tickets,
        /// and the argument for every reservation call.
        /// </summary>
        [Inject]
        private CorridaSelecionada selCorrida { get; set; }

        [Inject]
        private NavigationManager navManager { get; set; }

        /// <summary>
        /// Builds the page directly with RenderTreeBuilder. Each literal sequence number marks one
        /// fixed place in this method, and loops reuse the same numbers on every pass, which Blazor
        /// permits. Calls to PintaAsiento, PintaTarifa and PintaEstado are wrapped in OpenRegion
        /// and CloseRegion so those helpers can number their own frames from 0 without clashing
        /// with the numbers here.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The two style blocks use different sequence numbers (0 and 1), so the diff treats a
            // change of Tipo as a different frame instead of an edit.
            if (Tipo == 1)
            {
                builder.AddMarkupContent(0, "<style>\r\n .row_scroll {\r\n height: 70vh;\r\n }\r\n</style>");
            }
            else
            {
                builder.AddMarkupContent(1, "<style>\r\n .row_scroll {\r\n height: 76vh;\r\n }\r\n</style>");
            }

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", cClasDivCon);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", cClassCont);

            // When ListaVendidos has returned null, the whole seat area is replaced by the
            // no-connection message, but the navigation buttons further down still render.
            if (ListOcupados != null)
            {
                //Encabezado con el tiempo restante
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "row justify-content-around");
                builder.AddAttribute(8, "style", "background-color:#253751; height:11vh;");
                builder.AddMarkupContent(9, "<div class=\"row\"><div class=\"col\"><div class=\"text-center\"><p class=\"h1\" style=\"color:#ffffff\">Selección de Asientos</p></div></div></div>");
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "row");
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "col");
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "text-center");
                builder.OpenElement(16, "p");
                builder.AddAttribute(17, "class", "tiempo");
                builder.AddAttribute(18, "style", "color:#FFFFFF");
                builder.AddContent(19, "Tiempo: ");
                // The countdown starts at 00:10:00, so this shows 10:00 at first and 09:59 after
                // the first tick.
                builder.AddContent(20, TimerMinutos.ToString("mm:ss"));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                //Total de la compra
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "row p-1");
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", "d-flex flex-row align-items-center justify-content-between");
                builder.AddAttribute(25, "style", "border: 1px solid red; border-radius: 5px; padding-bottom:5px; padding-top:5px;");
                builder.AddMarkupContent(26, "<div class=\"p-1\"><span class=\"font_t_venta\" style=\"color:#E40808\"> Total:</span></div>");
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "p-1");
                builder.OpenElement(29, "span");
                builder.AddAttribute(30, "class", "font_t_venta");
                builder.AddAttribute(31, "style", "color:#253751");
                // The {0:C} format uses the current culture's currency symbol and decimals.
                builder.AddContent(32, string.Format("{0:C}", TotalCompra));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "row row_scroll border-1 border-secondary p-2");
                builder.AddAttribute(35, "style", "overflow: scroll;");

                //Columna izquierda de asientos
                builder.OpenElement(36, "div");
                builder.AddAttribute(37, "class", "col-4");
                builder.AddAttribute(38, "style", "justify-content:center;");
                builder.AddMarkupContent(39, "<div class=\"row\"><br></div>");
                builder.AddMarkupContent(40, "<div class=\"row d-flex justify-content-center\" style=\"margin-right:0px;\"><div class=\"col-10 d-flex justify-content-center\"><img class=\"img-fluid\" src=\"images/Volante.png\"></div></div>");

                // This column draws only when nNumAsi was reset to 0 before this render; otherwise
                // it keeps its heading images but no seats.
                if (nNumAsi == 0)
                {
                    // Each pass draws two seats. Trace: NumeroAsi(0) gives 1 and NumAsiSig(1)
                    // gives 2. Then NumeroAsi(2) gives 5 and NumAsiSig gives 6, so rows run 1-2,
                    // 5-6 and so on to 41-42. In the twelve-row layout the last pass calls
                    // NumeroAsi(42), which adds only 1, so the last row is 43-44.
                    for (int a = 0; a < recorref1; a++)
                    {
                        int nAsiento1 = NumeroAsi(nNumAsi);
                        int nAsiento2 = NumAsiSig(nAsiento1);
                        bool bOcupado1 = BuscaOcupado(nAsiento1);
                        bool bOcupado2 = BuscaOcupado(nAsiento2);

                        builder.OpenElement(41, "div");
                        builder.AddAttribute(42, "class", "row d-flex justify-content-center");
                        builder.AddAttribute(43, "style", "margin-right:0px;");
                        builder.OpenRegion(44);
                        // Left seats pass bConAlt false, so none of them get an alt attribute.
                        PintaAsiento(builder, nAsiento1, bOcupado1, "col-5 col_espacio_asi d-flex justify-content-center", false, NumeroMostrar);
                        builder.CloseRegion();
                        builder.OpenRegion(45);
                        PintaAsiento(builder, nAsiento2, bOcupado2, "col-5 col_espacio_asi d-flex justify-content-center", false, NumeroMostrar);
                        builder.CloseRegion();
                        builder.CloseElement();
                    }
                }

                builder.CloseElement();

                //Columna derecha de asientos
                builder.OpenElement(46, "div");
                builder.AddAttribute(47, "class", "col-4 justify-content-center");
                builder.AddMarkupContent(48, "<div class=\"row\"><br></div>");
                builder.AddMarkupContent(49, "<div class=\"row d-flex justify-content-center\" style=\"margin-right:0px;\"><div class=\"col-10 d-flex justify-content-center\"><img class=\"img-fluid\" src=\"images/ImgDer.png\"></div></div>");

                // NumeroAsi2(2) gives 3 and NumAsiSig2 gives 4, then 7-8, 11-12 and so on. Ten
                // rows end at 39-40 and eleven at 43-44, which fills exactly the numbers the left
                // column skips.
                if (nNumAsi2 == 2)
                {
                    for (int i = 0; i < recorref2; i++)
                    {
                        int nAsiento1 = NumeroAsi2(nNumAsi2);
                        int nAsiento2 = NumAsiSig2(nAsiento1);
                        bool bOcupado1 = BuscaOcupado(nAsiento1);
                        bool bOcupado2 = BuscaOcupado(nAsiento2);

                        builder.OpenElement(50, "div");
                        builder.AddAttribute(51, "class", "row d-flex justify-content-center");
                        builder.AddAttribute(52, "style", "margin-right:0px;");

                        // The alternate layout draws the higher seat first, for example 4 then 3.
                        // In both orders the lower-numbered seat is the one drawn with bConAlt
                        // true.
                        if (!empAPV)
                        {
                            builder.OpenRegion(53);
                            PintaAsiento(builder, nAsiento1, bOcupado1, "col-5  col_espacio_asi d-flex justify-content-center", true, NumeroMostrar2);
                            builder.CloseRegion();
                            builder.OpenRegion(54);
                            PintaAsiento(builder, nAsiento2, bOcupado2, "col-5  col_espacio_asi d-flex justify-content-center", false, NumeroMostrar2);
                            builder.CloseRegion();
                        }
                        else
                        {
                            builder.OpenRegion(55);
                            PintaAsiento(builder, nAsiento2, bOcupado2, "col-5  col_espacio_asi d-flex justify-content-center", false, NumeroMostrar2);
                            builder.CloseRegion();
                            builder.OpenRegion(56);
                            PintaAsiento(builder, nAsiento1, bOcupado1, "col-5  col_espacio_asi d-flex justify-content-center", true, NumeroMostrar2);
                            builder.CloseRegion();
                        }

                        builder.CloseElement();
                    }
                }

                // The W/C marker appears only in the default layout.
                if (!empAPV)
                {
                    builder.AddMarkupContent(57, "<div class=\"row d-flex justify-content-center\" style=\"margin-right:0px;\"><div class=\"col-10 espacio_letra_bano d-flex justify-content-center\"><span class=\"letra_bano\">W/C</span></div><div class=\"col-10 espacio_img_bano text-center\"><img class=\"img_bano\" src=\"images/WC.png\"></div></div>");
                }

                builder.CloseElement();

                //Columna de precios y reservación
                builder.OpenElement(58, "div");
                builder.AddAttribute(59, "class", "col-4 align-items-end");
                builder.AddAttribute(60, "style", "padding-left:5px");
                builder.AddMarkupContent(61, "<div class=\"row\"><br></div>");
                builder.AddMarkupContent(62, "<div class=\"row justify-content-center p-1\" style=\"background-color:#E40808; border: 1px solid red; border-radius: 5px;\"><div class=\"text-center align-items-center\"><span class=\"col_precios\" style=\"color:#FFFFFF\">Precios</span></div></div>");
                builder.AddMarkupContent(63, "<div class=\"row\">&nbsp;</div>");

                builder.OpenRegion(64);
                PintaTarifa(builder, "Adulto", CostoAdulto);
                builder.CloseRegion();
                builder.OpenRegion(65);
                PintaTarifa(builder, "Niño", CostoNino);
                builder.CloseRegion();
                builder.OpenRegion(66);
                PintaTarifa(builder, "INAPAM", CostoInapam);
                builder.CloseRegion();

                builder.AddMarkupContent(67, "<div class=\"row\">&nbsp;</div>");
                builder.OpenRegion(68);
                PintaEstado(builder, cRutaImg, "Disponible");
                builder.CloseRegion();
                builder.AddMarkupContent(69, "<div class=\"row\">&nbsp;</div>");
                builder.OpenRegion(70);
                PintaEstado(builder, cRutaSel, "Seleccionado");
                builder.CloseRegion();
                builder.AddMarkupContent(71, "<div class=\"row\">&nbsp;</div>");
                builder.OpenRegion(72);
                PintaEstado(builder, cRutaOcu, "Ocupado");
                builder.CloseRegion();

                builder.AddMarkupContent(73, "<div class=\"row\"><br><br></div>");
                builder.AddMarkupContent(74, "<div class=\"row justify-content-center p-1\" style=\"background-color: #253751; border: 1px solid #253751; border-radius: 5px;\"><div class=\"text-center align-items-center\"><span class=\"col_precios\" style=\"color:#FFFFFF\">Reservación</span></div></div>");
                builder.AddMarkupContent(75, "<div class=\"row\">&nbsp;</div>");

                // Reservation summary: one line per discount group, showing the ticket count, the
                // discount name and the group total.
                if (ListaBoletos.Count() > 0)
                {
                    foreach (var bol in ListaBoletos)
                    {
                        builder.OpenElement(76, "div");
                        builder.AddAttribute(77, "class", "form-group row");
                        builder.OpenElement(78, "div");
                        builder.AddAttribute(79, "class", "row g-1 align-items-start text-start rounded border-1 border-danger");
                        builder.OpenElement(80, "div");
                        builder.AddAttribute(81, "class", "col-1");
                        builder.OpenElement(82, "p");
                        builder.AddAttribute(83, "class", "letra_tarifas");
                        builder.AddContent(84, bol.nCanBol);
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.OpenElement(85, "div");
                        builder.AddAttribute(86, "class", "col");
                        builder.OpenElement(87, "p");
                        builder.AddAttribute(88, "class", "letra_tarifas");
                        builder.AddContent(89, bol.cDescuento);
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.OpenElement(90, "div");
                        builder.AddAttribute(91, "class", "col");
                        builder.OpenElement(92, "p");
                        builder.AddAttribute(93, "class", "letra_tarifas");
                        builder.AddContent(94, string.Format("{0:C}", bol.nTotBol));
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                }

                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(95, "<div class=\"col-12 text-center\" style=\"height:90vh;\"><h1 style=\"color: #02416d; font-weight:bold;\">No hay conexión</h1><h3 style=\"color: #E40808; font-weight:bold;\">Intente mas tarde</h3></div>");
            }

            //Botones de navegación
            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "row justify-content-around rounded border-0");
            builder.AddAttribute(98, "style", "height:5vh;");
            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "class", "col d-flex justify-content-start");
            builder.OpenElement(101, "button");
            builder.AddAttribute(102, "type", "button");
            builder.AddAttribute(103, "class", "btn btn-outline-danger boton_reg_cont");
            builder.AddAttribute(104, "style", "border:0; font-weight: bold");
            // PaginaRegreso returns a Task, so Blazor awaits it and re-renders whenever it yields.
            // PaginaPasajeros below is async void and is wired as an Action, so Blazor cannot
            // follow its awaits, and that method calls StateHasChanged itself.
            builder.AddAttribute(105, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PaginaRegreso));
            builder.AddContent(106, "Regresar");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(107, "div");
            builder.AddAttribute(108, "class", "col d-flex justify-content-end");
            builder.OpenElement(109, "button");
            builder.AddAttribute(110, "type", "button");
            builder.AddAttribute(111, "class", "btn btn-outline-danger boton_reg_cont");
            builder.AddAttribute(112, "style", "border:0; font-weight: bold");
            builder.AddAttribute(113, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PaginaPasajeros));
            builder.AddContent(114, "Continuar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // The modal is plain markup shown with display:block, so only mostrarModal controls
            // whether it is visible.
            if (mostrarModal)
            {
                builder.OpenElement(115, "div");
                builder.AddAttribute(116, "class", "modal");
                builder.AddAttribute(117, "tabindex", "-1");
                builder.AddAttribute(118, "style", "display:block; background-color: rgba(0,0,0,0.6);");
                builder.OpenElement(119, "div");
                builder.AddAttribute(120, "class", "modal-dialog modal-dialog-centered");
                builder.OpenElement(121, "div");
                builder.AddAttribute(122, "class", "modal-dialog");
                builder.OpenElement(123, "div");
                builder.AddAttribute(124, "class", "modal-content");
                builder.AddAttribute(125, "style", "border: 1px solid red; border-radius: 14px;");
                builder.AddMarkupContent(126, "<div class=\"modal-header text-center\"><div><p class=\"tit_Or_De\" style=\"color: #E40808; font-weight: bold;\">Seleccione el Tipo de Pasajero</p></div></div>");
                builder.OpenElement(127, "div");
                builder.AddAttribute(128, "class", "modal-body");
                builder.OpenElement(129, "div");
                builder.AddAttribute(130, "class", "row");
                builder.OpenElement(131, "div");
                builder.AddAttribute(132, "class", "form-group");
                builder.OpenElement(133, "div");
                builder.AddAttribute(134, "class", "row");
                builder.OpenElement(135, "div");
                builder.AddAttribute(136, "class", "col");
                builder.OpenElement(137, "input");
                builder.AddAttribute(138, "type", "hidden");
                // Carries the seat waiting for a discount as a hidden value.
                builder.AddAttribute(139, "value", nAsiSelec);
                builder.CloseElement();

                foreach (var item in ListDesc)
                {
                    builder.AddMarkupContent(140, "<br>");
                    builder.OpenElement(141, "div");
                    builder.AddAttribute(142, "class", cClassRow);
                    // The lambda reads nAsiSelec when clicked, not when rendered, so it uses the
                    // seat from the latest SelecAsiento call. Each foreach pass has its own item,
                    // so every block passes its own nCveDes.
                    builder.AddAttribute(143, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelecDescuento(item.nCveDes, nAsiSelec)));
                    builder.OpenElement(144, "div");
                    builder.AddAttribute(145, "class", "col-12");
                    builder.OpenElement(146, "input");
                    builder.AddAttribute(147, "type", "hidden");
                    builder.AddAttribute(148, "value", item.nCveDes);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.OpenElement(149, "div");
                    builder.AddAttribute(150, "class", "d-flex flex-row bd-highlight justify-content-center");
                    builder.AddAttribute(151, "style", "border: 1px solid #253751; border-radius: 10px; box-shadow: 0 4px 6px rgba(0, 0, 0, 0.1);");
                    builder.OpenElement(152, "div");
                    builder.AddAttribute(153, "class", "p-2 bd-highlight align-items-center");
                    builder.OpenElement(154, "span");
                    builder.AddAttribute(155, "class", "button_Tarifa");
                    builder.AddContent(156, item.cNomDes);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.OpenElement(157, "div");
                    builder.AddAttribute(158, "class", "d-flex flex-row bd-highlight justify-content-center");
                    builder.OpenElement(159, "div");
                    builder.AddAttribute(160, "class", "p-1 bd-highlight align-items-center");
                    builder.OpenElement(161, "span");
                    builder.AddAttribute(162, "class", "button_descripcion_tarifa");
                    builder.AddContent(163, item.cTipDes);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(164, "div");
                builder.AddAttribute(165, "class", "modal-footer align-content-end");
                builder.OpenElement(166, "div");
                builder.AddAttribute(167, "class", "col-auto");
                builder.OpenElement(168, "button");
                builder.AddAttribute(169, "type", "button");
                builder.AddAttribute(170, "class", "btn btn-outline-danger boton_regresar");
                builder.AddAttribute(171, "style", "border:0; font-weight: bold");
                builder.AddAttribute(172, "data-bs-dismiss", "modal");
                // Closing here discards the pending seat without reserving it.
                builder.AddAttribute(173, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDialog));
                builder.AddContent(174, "Regresar");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Overlay with the loading component, shown while PaginaRegreso waits before it
            // navigates.
            if (IsLoading)
            {
                builder.OpenElement(175, "div");
                builder.AddAttribute(176, "class", "modal1");
                builder.AddAttribute(177, "tabindex", "-1");
                builder.AddAttribute(178, "style", "display:block");
                builder.OpenElement(179, "div");
                builder.AddAttribute(180, "class", "row justify-content-center");
                builder.OpenElement(181, "div");
                builder.AddAttribute(182, "class", "modal-body");
                builder.OpenElement(183, "div");
                builder.AddAttribute(184, "class", "row");
                builder.OpenElement(185, "div");
                builder.AddAttribute(186, "class", "col d-flex justify-content-center align-items-center");
                builder.OpenComponent<PaginaCargando>(187);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            if (Tipo == 0)
            {
                builder.AddMarkupContent(188, "<style>\r\n body {\r\n height: 100vh;\r\n display: flex;\r\n justify-content: center;\r\n font-family: 'arial', sans-serif;\r\n }\r\n</style>");
            }

            // Emitted on every render regardless of Tipo.
            builder.AddMarkupContent(189, "<style>\r\n .contenedor-imagen {\r\n position: relative;\r\n display: inline-block;\r\n }\r\n\r\n .selected {\r\n background-color: #007bff;\r\n color: white;\r\n }\r\n</style>");
        }

        /// <summary>
        /// Draws one seat cell. A free seat becomes a button whose lambda captures this call's
        /// nAsiento, and it shows the selected image and the valbutton2 class when ListSelec
        /// contains the seat. An occupied seat gets the occupied image and no click handler, so it
        /// cannot be chosen. fnMostrar formats the label, for example 7 as "07". Sequence numbers
        /// start at 0 here because every caller opens a region first.
        /// </summary>
        private void PintaAsiento(RenderTreeBuilder builder, int nAsiento, bool bOcupado, string cClaseCol, bool bConAlt, Func<int, string> fnMostrar)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cClaseCol);

            if (!bOcupado)
            {
                // The Count check short-circuits, so an empty selection skips the Where scan.
                bool bSeleccionado = ListSelec.Count > 0 && ListSelec.Where(x => x.nAsiento == nAsiento).Count() > 0;

                builder.OpenElement(2, "button");
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelecAsiento(nAsiento)));
                builder.OpenElement(4, "img");
                builder.AddAttribute(5, "src", bSeleccionado ? cRutaSel : cRutaImg);
                builder.AddAttribute(6, "class", "img");
                if (bConAlt)
                {
                    builder.AddAttribute(7, "alt", "1");
                }
                builder.CloseElement();
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", bSeleccionado ? "valbutton2" : "valbutton");
                builder.AddContent(10, fnMostrar(nAsiento));
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(11, "button");
                builder.OpenElement(12, "img");
                builder.AddAttribute(13, "src", cRutaOcu);
                builder.AddAttribute(14, "class", "img");
                builder.CloseElement();
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "valbutton2");
                builder.AddContent(17, fnMostrar(nAsiento));
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Draws one price row: the passenger type name next to its price in currency format.
        /// </summary>
        private void PintaTarifa(RenderTreeBuilder builder, string cNombre, decimal nCosto)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row g-1 align-items-start text-start");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col");
            builder.OpenElement(4, "p");
            builder.AddAttribute(5, "class", "letra_tarifas");
            builder.AddContent(6, cNombre);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col");
            builder.OpenElement(9, "p");
            builder.AddAttribute(10, "class", "letra_tarifas");
            builder.AddContent(11, string.Format("{0:C}", nCosto));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Draws one legend row: a 28px state image next to the state name.
        /// </summary>
        private void PintaEstado(RenderTreeBuilder builder, string cRuta, string cEstado)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row g-1 align-items-start");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col");
            builder.OpenElement(4, "img");
            builder.AddAttribute(5, "src", cRuta);
            builder.AddAttribute(6, "width", "28px");
            builder.AddAttribute(7, "height", "28px");
            builder.AddAttribute(8, "alt", "1");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col");
            builder.OpenElement(11, "p");
            builder.AddAttribute(12, "class", "letra_edo_asiento");
            builder.AddContent(13, cEstado);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Starts the countdown first, so the clock runs even if a later step throws; the catch
        /// silently skips every step after the first failure. The synchronous loads run before the
        /// only await, so the first render already shows restored tickets, discounts and prices,
        /// and Blazor renders again once the occupied seats arrive.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                IniciaTimer();
                origenAsiento = selCorrida.NodoOrigenSeleccionado;
                destinoAsiento = selCorrida.NodoDestinoSeleccionado;
                // These three node values, at either end of the trip, select the alternate layout:
                // eleven rows per column, swapped order in the right column and no W/C block.
                if (origenAsiento == 119 || destinoAsiento == 119 || origenAsiento == 118 || destinoAsiento == 118 || origenAsiento == 117 || destinoAsiento == 117)
                {
                    empAPV = true;
                    recorref1 = 11;
                    recorref2 = 11;
                }
                if (Tipo == 1)
                {
                    cClasDivCon = "container-fluid";
                    cClassCont = "row justify-content-center";
                }
                else
                {
                    cClasDivCon = "container-fluid";
                    cClassCont = "row justify-content-center";
                }
                // CargaBoleSeleccionado must run while ListSelec is still empty, so restored
                // tickets are not added twice.
                CargaBoleSeleccionado();
                ListaDescuentos();
                DatosPrecios();
                await AsientoOcupados();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// TimeOnly.Parse("00:10") reads hours and minutes, so the budget is ten minutes, which
        /// takes 600 one-second ticks to reach 00:00. The start value is also written to
        /// App.Timer_Venta, which every tick updates.
        /// </summary>
        private void IniciaTimer()
        {
            App.Timer_Venta = TimeOnly.Parse("00:10");
            TimerMinutos = App.Timer_Venta;
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += TimerElapsed;
            timer.Start();
            timer.Enabled = true;
        }

        /// <summary>
        /// System.Timers.Timer raises this on a thread-pool thread once per second. It subtracts
        /// one second, copies the result to App.Timer_Venta, and then moves the redraw onto the
        /// renderer with InvokeAsync. The counters are reset inside that call, so the seat grid is
        /// fully redrawn every second.
        /// </summary>
        private async void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            TimerMinutos = TimerMinutos.Add(TimeSpan.FromSeconds(-1));
            App.Timer_Venta = TimerMinutos;
            await InvokeAsync(() =>
            {
                nNumAsi = 0; nNumAsi2 = 2; nDesSelec = 0;
                StateHasChanged();
            });

            // The clock starts on a whole minute and moves in whole seconds, so it lands exactly
            // on 00:00.
            if (TimerMinutos == TimeOnly.Parse("00:00"))
            {
                // Stopping first keeps more ticks from firing while the message is open.
                timer.Stop();
                timer.Enabled = false;
                App.Timer_Venta = TimeOnly.Parse("00:00");
                // The alert cannot be dismissed by clicking outside it, so the release below waits
                // until the user presses Aceptar.
                await MandaMensaje("Se Terminó el tiempo para realizar su compra, intente de nuevo");
                // The release finishes before LimpiarTimer puts up the start page.
                await EliminaReservac();
                LimpiarTimer();
            }
        }

        /// <summary>
        /// Leaves the page through the MAUI navigation stack. A new MainPage is pushed modally on
        /// the UI dispatcher, and then the main page's stack is popped to its root. Failures are
        /// caught and ignored.
        /// </summary>
        private async void LimpiarTimer()
        {
            try
            {
                App.Current.Dispatcher.Dispatch(delegate ()
                {
                    Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PushModalAsync(new MainPage());
                });

                await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopToRootAsync();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the trip to EliminaReservaciones. Exceptions are ignored, so the timeout path
        /// still goes on to LimpiarTimer.
        /// </summary>
        private async Task EliminaReservac()
        {
            try
            {
                await EliminaReserva.EliminaReserva(selCorrida);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposing the timer stops further Elapsed events after Blazor removes the page.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
        }

        private int NumAsiSigAux(int nAsi)
        {
            try
            {
                nAsi++;
            }
            catch (Exception)
            {
            }

            return nAsi;
        }

        /// <summary>
        /// Advances the left-column counter and returns it. An argument of 0 starts at seat 1, 42
        /// steps by one to 43, and any other value steps by three, past the two right-column seats
        /// of that row. The render loop passes nNumAsi itself, so the argument and the field hold
        /// the same number.
        /// </summary>
        private int NumeroAsi(int i)
        {
            try
            {
                if (i == 0)
                {
                    nNumAsi = i + 1;
                }
                else
                {
                    if (i == 42)
                    {
                        nNumAsi = nNumAsi + 1;
                    }
                    else
                    {
                        nNumAsi = nNumAsi + 3;
                    }
                }
            }
            catch (Exception)
            {
            }

            return nNumAsi;
        }

        /// <summary>
        /// Pads one-digit numbers to two characters: 5 becomes "05", while 12 stays "12".
        /// </summary>
        private string NumeroMostrar(int i)
        {
            string cNumAsi = "0";
            try
            {
                if (i.ToString().Length == 1)
                {
                    cNumAsi = 0.ToString() + i.ToString();
                }
                else
                {
                    cNumAsi = i.ToString();
                }
            }
            catch (Exception)
            {
            }

            return cNumAsi;
        }

        /// <summary>
        /// Same padding as NumeroMostrar, but the result also stays in cNumAsi2.
        /// </summary>
        private string NumeroMostrar2(int i)
        {
            try
            {
                if (i.ToString().Length == 1)
                {
                    cNumAsi2 = 0.ToString() + i.ToString();
                }
                else
                {
                    cNumAsi2 = i.ToString();
                }
            }
            catch (Exception)
            {
            }

            return cNumAsi2;
        }

        /// <summary>
        /// The second seat of a left row is one above the first; storing it lets the next NumeroAsi
        /// call continue from it.
        /// </summary>
        private int NumAsiSig(int nAsi)
        {
            try
            {
                nNumAsi = nAsi + 1;
            }
            catch (Exception)
            {
            }

            return nNumAsi;
        }

        /// <summary>
        /// Advances the right-column counter: 2 starts at seat 3, and any other value steps by
        /// three.
        /// </summary>
        private int NumeroAsi2(int i)
        {
            try
            {
                if (i == 2)
                {
                    nNumAsi2 = i + 1;
                }
                else
                {
                    nNumAsi2 = i + 3;
                }
            }
            catch (Exception)
            {
            }

            return nNumAsi2;
        }

        /// <summary>
        /// The second seat of a right row is one above the first and becomes the base for the next
        /// row.
        /// </summary>
        private int NumAsiSig2(int nAsi)
        {
            try
            {
                nNumAsi2 = nAsi + 1;
            }
            catch (Exception)
            {
            }

            return nNumAsi2;
        }

        /// <summary>
        /// Click handler for a free seat, wired as an Action so Blazor does not await it. A seat
        /// already in ListSelec is released through EliminaAsiento. Otherwise, with fewer than four
        /// seats chosen, the discount modal opens and nAsiSelec remembers the seat for
        /// SelecDescuento; a fifth seat gets a message instead. The final StateHasChanged runs only
        /// after any awaited message has been dismissed.
        /// </summary>
        private async void SelecAsiento(int nNum)
        {
            bool nbanSel = false;
            bool nbanCanSel = false;
            string cMensaje = "";

            try
            {
                // The counters are reset first because a render follows on every branch.
                nNumAsi = 0; nNumAsi2 = 2;
                nAsiSelec = nNum;
                nDesSelec = 0;
                nbanSel = ChecaAsiento(nNum);

                if (nbanSel == false)
                {
                    nbanCanSel = ChecaCantidadAsi();

                    if (nbanCanSel == false)
                    {
                        MuestraModal(); //Activo el modal para mostrar los descuentos disponibles
                    }
                    else
                    {
                        cMensaje = "Solo puede marcar 4 Asientos por compra...Gracias";
                        await MandaMensaje(cMensaje);
                        nNumAsi = 0; nNumAsi2 = 2;
                        nDesSelec = 0;
                    }
                }
                else
                {
                    EliminaAsiento(nNum);
                }


            }
            catch (Exception)
            {
            } StateHasChanged();
        }


        private void SelecAsiento2(int nNumAsi)
        {
            try
            {
                nNumAsi2 = 2;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Sets the flag and requests a render; nothing inside awaits, so it completes at once even
        /// when the caller does not await it.
        /// </summary>
        private async Task MuestraModal()
        {
            mostrarModal = true;
            StateHasChanged();
        }

        /// <summary>
        /// Hides the modal and resets the counters before redrawing. It is also called after each
        /// outcome of a discount choice.
        /// </summary>
        private void CloseDialog()
        {
            try
            {
                mostrarModal = false;
                nNumAsi = 0; nNumAsi2 = 2;
                StateHasChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// If CargaDescuentos throws, ListDesc stays empty, and the modal then shows only its
        /// Regresar button.
        /// </summary>
        private void ListaDescuentos()
        {
            try
            {
                ListDesc = Asi.CargaDescuentos();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles a discount choice for seat nNum. If the seat has already been selected, nothing
        /// happens and the modal stays open. Otherwise the occupied list is re-read: a free seat
        /// goes to AgregaAsiento, an occupied one shows "Asiento Ocupado", and a null list shows
        /// the no-connection message, and each of these closes the modal.
        /// </summary>
        private async void SelecDescuento(int nCveDes, int nNum)
        {
            string cMensaje = "";
            bool nbanOcu = true;

            try
            {
                nNumAsi = 0; nNumAsi2 = 2;
                nDesSelec = nCveDes;
                bool nbanSelec = ChecaAsiento(nNum);

                if (nbanSelec == false)
                {
                    await AsientoOcupados();

                    if (ListOcupados != null)
                    {
                        nbanOcu = BuscaOcupado(nNum);

                        if (nbanOcu == false)
                        {
                            // AgregaAsiento is async void, so it runs only up to its first await
                            // before CloseDialog runs; the reservation finishes afterwards and
                            // triggers its own render.
                            AgregaAsiento(nNum, nCveDes);
                            CloseDialog(); //Oculta el Modal
                        }
                        else
                        {
                            cMensaje = "Asiento Ocupado";
                            await MandaMensaje(cMensaje);
                            CloseDialog();
                        }
                    }
                    else
                    {
                        cMensaje = "No hay conexión, Intente mas tarde";
                        await MandaMensaje(cMensaje);
                        CloseDialog();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Verifica si el asiento ya esta elegido
        /// </summary>
        /// <param name="nNum"></param>
        /// <returns></returns>
        private bool ChecaAsiento(int nNum)
        {
            // Duplicate entries for the same seat count the same as one.
            bool nban = false;

            try
            {
                var Res = ListSelec.Where(x => x.nAsiento == nNum).ToList();

                if (Res.Count == 0)
                {
                    nban = false;
                }
                else
                {
                    nban = true;
                }


            }
            catch (Exception)
            {
            }

            return nban;
        }

        /// <summary>
        /// Returns true at four or more seats, so a fifth selection is refused. Clicks that
        /// deselect a seat never reach this check, because SelecAsiento tests ChecaAsiento first.
        /// </summary>
        private bool ChecaCantidadAsi()
        {
            bool nban = false;

            try
            {
                if (ListSelec.Count() >= 4)
                {
                    nban = true;
                }
                else
                {
                    nban = false;
                }
            }
            catch (Exception)
            {
            }

            return nban;
        }

        /// <summary>
        /// Reserves seat nNum with discount nCveDes. It re-reads the occupied list and drops the
        /// first selected seat that now shows as occupied; the break limits this to one seat per
        /// call. It then re-checks nNum itself. On success the list returned by InsertaAsientos
        /// replaces ListSelec, and the summary and total are rebuilt. Any exception message is
        /// shown to the user.
        /// </summary>
        private async void AgregaAsiento(int nNum, int nCveDes)
        {
            bool nban = false;
            string cMensaje = "";

            try
            {
                await AsientoOcupados();

                if (ListOcupados != null)
                {
                    //Vuelvo a revisar que no le hayan ganado ese asiento mientras elegia
                    foreach (var item in ListSelec)
                    {
                        int nAsiento = item.nAsiento;
                        nban = BuscaOcupado(nAsiento);

                        if (nban == true)
                        {
                            EliminaAsiento(nAsiento);
                            break;
                        }
                    }

                    nban = BuscaOcupado(nNum);

                    if (nban == false) //Si el Asiento no esta ocupado
                    {
                        ListSelec = await Asi.InsertaAsientos(ListSelec, selCorrida, nNum, nCveDes);
                        AgrupaBoletos();
                    }
                    else
                    {
                        cMensaje = "Este Asiento ya ha sido vendido o apartado por otro usuario";
                        await MandaMensaje(cMensaje);
                    }

                    // TotalCompra is read from selCorrida.Compra, not summed from ListSelec.
                    nNumAsi = 0; nNumAsi2 = 2;
                    nDesSelec = 0;
                    DatosPrecios();
                    StateHasChanged();
                }
                else
                {
                    cMensaje = "No hay conexión, Intente mas tarde";
                }
            }
            catch (Exception ex)
            {
                await MandaMensaje(ex.Message);
            }

        }

        /// <summary>
        /// Asks the view model to release seat nNum. Whatever the result, the local ticket is
        /// removed and the summary and total are rebuilt. Single throws when nNum is absent or
        /// appears more than once; that exception is caught and the list is left as it was.
        /// </summary>
        private async void EliminaAsiento(int nNum)
        {
            bool nban = false;

            try
            {
                nban = await Asi.EliminaAsientoReserva(nNum, selCorrida);

                if (nban)
                {
                    BoletoSeleccionado boleto = ListSelec.Single(x => x.nAsiento == nNum);
                    ListSelec.Remove(boleto);
                    AgrupaBoletos();
                    nNumAsi = 0; nNumAsi2 = 2;
                    nDesSelec = 0;
                    DatosPrecios();
                    StateHasChanged();
                }
                else
                {
                    BoletoSeleccionado boleto = ListSelec.Single(x => x.nAsiento == nNum);

                    if (boleto != null)
                    {
                        ListSelec.Remove(boleto);
                        AgrupaBoletos();
                        nNumAsi = 0; nNumAsi2 = 2;
                        nDesSelec = 0;
                        DatosPrecios();
                        StateHasChanged();
                    }
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Groups the selection by discount name. Example: two tickets under one name at 350.00
        /// each and one under another name at 175.00 give the rows (2, 700.00) and (1, 175.00). The
        /// list is replaced, not appended, so repeated calls never double rows.
        /// </summary>
        private void AgrupaBoletos()
        {
            try
            {
                var ListAgrupada = ListSelec.GroupBy(x => x.cDescuento).Select(ag => new { nCanBol = ag.Count(), cDescuento = ag.Key, nTotBol = ag.Sum(s => s.nPrecio) }).ToList();
                ListaBoletos = new List<ListaBoletos>();

                foreach (var item in ListAgrupada)
                {
                    ListaBoletos.Add(new ListaBoletos { nCanBol = item.nCanBol, cDescuento = item.cDescuento, nTotBol = item.nTotBol });
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Copies the three unit prices and the purchase total from the shared trip. If a read
        /// throws, values assigned before it stay and later ones keep their old values.
        /// </summary>
        private void DatosPrecios()
        {
            try
            {
                CostoAdulto = selCorrida.PrecioAdulto;
                CostoInapam = selCorrida.PrecioInapam;
                CostoNino = selCorrida.PrecioNino;
                TotalCompra = selCorrida.Compra.GetTotalCompra();
            }
            catch (Exception)
            {
            }
        }

        private void CargaVendidos()
        {
            try
            {
                tbCorrida Corr = selCorrida.Compra.Corrida;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces ListOcupados with the service's list, and a null result switches the page to
        /// the no-connection view. A thrown exception keeps the previous list. The counters are
        /// reset because a render follows.
        /// </summary>
        private async Task AsientoOcupados()
        {
            try
            {
                ListOcupados = await Asi.ListaVendidos(selCorrida);
                nNumAsi = 0; nNumAsi2 = 2;
                StateHasChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true when any occupied entry matches the seat. If ListOcupados is null, Where
        /// throws, the exception is caught, and the seat counts as free.
        /// </summary>
        private bool BuscaOcupado(int nAsiOcu)
        {
            bool nban = false;

            try
            {
                var ocupados = ListOcupados.Where(a => a.Asiento == nAsiOcu);

                if (ocupados.Count() > 0)
                {
                    nban = true;
                }
                else
                {
                    nban = false;
                }
            }
            catch (Exception)
            {
            }

            return nban;
        }

        /// <summary>
        /// Shows a notification the user must confirm with Aceptar. Awaiting it waits for that
        /// click. Callers that do not await it carry on at once, so in PaginaPasajeros Limpiar runs
        /// while the alert is still open. Failures are ignored.
        /// </summary>
        private async Task MandaMensaje(string cMensaje)
        {
            try
            {
                await sweetAlertService.FireAsync(new SweetAlertOptions
                {
                    Title = "Notificación",
                    Text = cMensaje,
                    Icon = SweetAlertIcon.Info,
                    AllowOutsideClick = false,
                    ConfirmButtonText = "Aceptar"
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Back button. When the shared purchase holds tickets, EliminaReserva releases them and
        /// Limpiar clears the page. Both branches then show the overlay, wait two seconds and go to
        /// /Corridas, so the release result only decides whether Limpiar runs once or twice. The
        /// overlay becomes visible because Blazor re-renders while this task is pending at
        /// Task.Delay.
        /// </summary>
        private async Task PaginaRegreso()
        {
            bool nbanRes = false;

            try
            {
                if (selCorrida.Compra.Boletos.Count > 0)
                {
                    nbanRes = Asi.EliminaReserva(selCorrida);
                    Limpiar();
                }

                if (nbanRes)
                {
                    await Cargando();
                    await Task.Delay(2000);
                    navManager.NavigateTo("/Corridas");
                }
                else
                {
                    Limpiar();
                    await Cargando();
                    await Task.Delay(2000);
                    navManager.NavigateTo("/Corridas");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only sets the flag and completes at once; the visible overlay comes from the render
        /// Blazor makes at the caller's next pending await.
        /// </summary>
        private async Task Cargando()
        {
            try
            {
                IsLoading = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the page's own selection and summary, resets the counters and re-reads prices and
        /// total. It does not change selCorrida.Compra.
        /// </summary>
        private void Limpiar()
        {
            try
            {
                ListSelec.Clear();
                ListaBoletos.Clear();
                nNumAsi = 0; nNumAsi2 = 2;
                nDesSelec = 0;
                DatosPrecios();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Continue button. It re-reads the occupied seats and checks each selected seat, and the
        /// first one found occupied is released while the page stays. nbanRes starts as true, so an
        /// empty ListSelec skips the loop and shows the "algun asiento esta Reservado" message. It
        /// navigates to /Pasajeros only when every selected seat is free, the shared purchase holds
        /// tickets and the total is above zero.
        /// </summary>
        private async void PaginaPasajeros()
        {
            bool nbanRes = true;

            try
            {
                await AsientoOcupados();
                //Vuelvo a revisar que no le hayan ganado ese asiento mientras elegia
                foreach (var item in ListSelec)
                {
                    int nAsiento = item.nAsiento;
                    nbanRes = BuscaOcupado(nAsiento);

                    if (nbanRes == true)
                    {
                        EliminaAsiento(nAsiento);
                        break;
                    }
                }

                if (nbanRes == false)
                {
                    // This checks the shared purchase, not ListSelec.
                    if (selCorrida.Compra.Boletos.Count > 0)
                    {
                        if (TotalCompra > 0)
                        {
                            navManager.NavigateTo("/Pasajeros");
                        }
                        else
                        {
                            MandaMensaje("El Precio esta en ceros no se puede vender");
                            Limpiar();
                        }

                    }
                    else
                    {
                        MandaMensaje("Seleccione un Boleto para Continuar");
                        Limpiar();
                    }
                }
                else
                {
                    MandaMensaje("Seleccione un Boleto o algun asiento esta Reservado...");
                    nNumAsi = 0; nNumAsi2 = 2;
                    nDesSelec = 0;
                    DatosPrecios();
                    StateHasChanged();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the tickets already held in the shared purchase into ListSelec, so that returning
        /// to this page shows them as selected, then rebuilds the summary.
        /// </summary>
        private void CargaBoleSeleccionado()
        {
            try
            {

                if (selCorrida.Compra.Boletos.Count > 0)
                {
                    foreach (var item in selCorrida.Compra.Boletos)
                    {
                        ListSelec.Add(new BoletoSeleccionado()
                        {
                            nAsiento = item.nAsiento,
                            nDescuento = item.nDescuento,
                            cDescuento = item.cDescuento,
                            nPrecio = item.nPrecio,
                            cPasajero = item.cPasajero,
                            nBoleto = item.nBoleto,
                            cBoleto = item.cBoleto
                        });
                    }

                    AgrupaBoletos();
                }



            }
            catch (Exception)
            {
            }
        }
    }
}
