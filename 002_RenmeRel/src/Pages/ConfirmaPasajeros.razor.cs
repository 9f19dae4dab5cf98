/*
 * Shows a read-only summary of the tickets in the current purchase, with each seat, ticket type,
 * price and passenger name plus the delivery email, while a one-second countdown runs. The ticket
 * list and email come from the injected CorridaSelecionada, and the remaining time is read from
 * and written back to App.Timer_Venta on every tick. Regresar goes back to the passengers page and
 * Continuar goes on to the payment page. When the countdown reaches zero, the buyer sees a notice,
 * the seat holds are released through EliminaReservaciones, and the app returns to its root page.
 * Dispose stops the ticking by disposing the timer.
 */
using RenmeRel.Models;
using RenmeRel.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Timers;

namespace RenmeRel.Pages
{
    /// <summary>
    /// Routed at /ConfirmaPasajeros, with the render tree built by hand in BuildRenderTree instead
    /// of from Razor markup.
    /// </summary>
    [Route("/ConfirmaPasajeros")]
    public class ConfirmaPasajeros : ComponentBase, IDisposable
    {
        /// <summary>
        /// Supplied by an ancestor cascading value and read in BuildRenderTree and OnInitialized,
        /// where 1 selects the shorter ticket list.
        /// </summary>
        [CascadingParameter]
        public int Tipo { get; set; }
        [Inject]
        IJSRuntime JSRuntime { get; set; }
        [Inject]
        SweetAlertService sweetAlertService { get; set; }
        /// <summary>
        /// Holds the purchase being confirmed, and its Compra.Boletos and Compra.Email feed the
        /// page and the reservation release.
        /// </summary>
        [Inject]
        CorridaSelecionada selCorrida { get; set; }

        /// <summary>
        /// Time left on the countdown; only its minutes and seconds are rendered, so 01:05:00 would
        /// display as 05:00.
        /// </summary>
        TimeOnly TimerMinutos;
        /// <summary>
        /// Created in IniciaTimer and disposed in Dispose; its Elapsed handler runs off the render
        /// thread.
        /// </summary>
        System.Timers.Timer timer;
        [Inject]
        NavigationManager navManager { get; set; }

        /// <summary>
        /// CSS class strings used by the render tree: cClasDivCon wraps the ticket list and
        /// cClassCor wraps each ticket card.
        /// </summary>
        string cClassCor = "row";
        string cClassCont = "row";
        string cClasDivCon = "container-fluid";

        /// <summary>
        /// Used only on expiry to release the holds for selCorrida.
        /// </summary>
        EliminaReservaciones EliminaReserva = new();

        public bool ReplaceHistoryEntry { get; init; }

        /// <summary>
        /// Sequence numbers are fixed per source position and reused on each loop pass, which lets
        /// the diff match ticket cards across renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            string estiloTexto = "color: #253751; font-weight: bold;";

            // The two style blocks carry different sequence numbers because they are different
            // source positions; Tipo 1 gives the scroll area 51vh instead of 58vh.
            if (Tipo == 1)
            {
                builder.AddMarkupContent(0, "<style>\r\n        .row_scroll {\r\n            height: 51vh;\r\n        }\r\n    </style>");
            }
            else
            {
                builder.AddMarkupContent(1, "<style>\r\n        .row_scroll {\r\n            height: 58vh;\r\n        }\r\n    </style>");
            }

            // Encabezado con el tiempo restante
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container-fluid enca_pasajeros");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-around");
            builder.AddAttribute(6, "style", "background-color:#253751; height:11vh;");
            builder.AddMarkupContent(7, "<div class=\"row\"><div class=\"text-center\"><p class=\"h1\" style=\"color:#ffffff\">Confirmación de datos</p></div></div>\r\n        ");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "row");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "text-center");
            builder.OpenElement(12, "p");
            builder.AddAttribute(13, "class", "tiempo");
            builder.AddAttribute(14, "style", "color:#FFFFFF");
            builder.AddContent(15, "Tiempo: ");
            // Re-rendered once a second by TimerElapsed, so a value of 00:04:59 shows as "04:59".
            builder.AddContent(16, TimerMinutos.ToString("mm:ss"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n\r\n");

            // Lista de boletos
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", cClasDivCon);
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row_scroll row justify-content-center p-1 align-items-center container-scroll");
            builder.AddAttribute(22, "style", "overflow: scroll;");
            // One bordered card per ticket; an empty Boletos list leaves only the empty scroll
            // container.
            foreach (BoletoSeleccionado boleto in selCorrida.Compra.Boletos)
            {
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", cClassCor);
                builder.AddAttribute(25, "style", "padding-top:10px;");
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "form-group form-group-lg p-3 letra_ficha");
                builder.AddAttribute(28, "style", "border: 1.5px solid red; border-radius: 5px; box-shadow: 0 4px 6px rgba(0, 0, 0, 0.1);");

                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "row");
                builder.AddMarkupContent(31, "<div class=\"col-5\"><div class=\"col align-items-start\"><p style=\"color: #253751; font-weight: bold;\"> Numero de Asiento</p></div></div>                        \r\n                        ");
                builder.OpenElement(32, "div");
                builder.AddAttribute(33, "class", "col-7 text-end align-items-end");
                builder.OpenElement(34, "p");
                builder.AddAttribute(35, "style", estiloTexto);
                builder.AddContent(36, boleto.nAsiento);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(37, "\r\n                    ");

                builder.OpenElement(38, "div");
                builder.AddAttribute(39, "class", "row");
                builder.AddMarkupContent(40, "<div class=\"col-5 align-items-start\"><p style=\"color: #253751; font-weight: bold;\">Tipo de Boleto</p></div>\r\n                        ");
                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "col-7 align-items-end text-end");
                builder.OpenElement(43, "p");
                builder.AddAttribute(44, "style", estiloTexto);
                builder.AddContent(45, boleto.cDescuento);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(46, "\r\n                    ");

                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "row");
                builder.AddMarkupContent(49, "<div class=\"col-5 align-items-start\"><p style=\"color: #253751; font-weight: bold;\">Precio</p></div>\r\n                        ");
                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "class", "col-7 text-end align-items-end");
                builder.OpenElement(52, "p");
                builder.AddAttribute(53, "style", estiloTexto);
                // The C format uses the current culture's currency symbol and decimals.
                builder.AddContent(54, string.Format("{0:C}", boleto.nPrecio));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(55, "\r\n                    ");

                builder.OpenElement(56, "div");
                builder.AddAttribute(57, "class", "row");
                builder.AddMarkupContent(58, "<div class=\"col-5 d-flex justify-content-start\"><p style=\"color: #253751; font-weight: bold;\">Nombre del Pasajero</p></div>\r\n                        ");
                builder.OpenElement(59, "div");
                builder.AddAttribute(60, "class", "col-7 d-flex justify-content-end");
                builder.OpenElement(61, "p");
                builder.OpenElement(62, "small");
                builder.AddContent(63, boleto.cPasajero);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(64, " \r\n    ");

            // Correo de envío
            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "class", "row justify-content-center px-4 align-items-center letra_correo");
            builder.AddAttribute(67, "style", "height:25vh;");
            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "form-group p-3");
            builder.AddAttribute(70, "style", "border: 1.5px solid #253751; border-radius: 5px; box-shadow: 0 4px 6px rgba(0, 0, 0, 0.1);");

            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "row");
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "col-12 align-items-start");
            builder.AddMarkupContent(75, "<label for=\"Email1\" style=\"color: #253751; font-weight: bold;\">Correo de Envio</label>\r\n                    ");
            builder.OpenElement(76, "p");
            builder.AddAttribute(77, "id", "Email1");
            builder.AddAttribute(78, "class", "border-bottom border-danger");
            builder.AddAttribute(79, "style", "color:#253751");
            // The same Compra.Email is shown under both labels, so the confirmation field always
            // matches the first.
            builder.AddContent(80, selCorrida.Compra.Email);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(81, "\r\n            ");

            builder.OpenElement(82, "div");
            builder.AddAttribute(83, "class", "row");
            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "col-12 align-items-start");
            builder.AddMarkupContent(86, "<label for=\"Email2\" style=\"color: #253751; font-weight: bold;\">Confirmar Correo de Envio</label>\r\n                    ");
            builder.OpenElement(87, "p");
            builder.AddAttribute(88, "id", "Email2");
            builder.AddAttribute(89, "class", "border-bottom border-danger");
            builder.AddAttribute(90, "style", "color:#253751");
            builder.AddContent(91, selCorrida.Compra.Email);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(92, "\r\n\r\n");

            // Botones de navegación
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "container-fluid");
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "class", "row justify-content-end rounded border-0");
            builder.AddAttribute(97, "style", "height:5vh;");

            builder.OpenElement(98, "div");
            builder.AddAttribute(99, "class", "col d-flex justify-content-start");
            builder.OpenElement(100, "button");
            builder.AddAttribute(101, "type", "button");
            builder.AddAttribute(102, "class", "btn btn-outline-danger boton_reg_cont");
            builder.AddAttribute(103, "style", "border:0; font-weight: bold");
            // Both buttons navigate through NavigationManager inside the app and do not release
            // reservations or stop the timer themselves.
            builder.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PaginaPasajeros));
            builder.AddContent(105, "Regresar");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(106, "\r\n\r\n        ");

            builder.OpenElement(107, "div");
            builder.AddAttribute(108, "class", "col d-flex justify-content-end");
            builder.OpenElement(109, "button");
            builder.AddAttribute(110, "type", "button");
            builder.AddAttribute(111, "class", "btn btn-outline-danger boton_reg_cont");
            builder.AddAttribute(112, "style", "border:0; font-weight: bold");
            builder.AddAttribute(113, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FormPago));
            builder.AddContent(114, "Continuar");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The countdown starts before the layout classes are set, and the empty catch lets the
        /// page render even if a step throws.
        /// </summary>
        protected override void OnInitialized()
        {
            try
            {
                IniciaTimer();
                // Both branches set identical classes, so Tipo has no effect here; its visible
                // effect is the style block in BuildRenderTree.
                if (Tipo == 1)
                {
                    cClasDivCon = "container-fluid";
                    cClassCont = "row d-flex justify-content-center";
                }
                else
                {
                    cClasDivCon = "container-fluid";
                    cClassCont = "row d-flex justify-content-center";
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resumes from the shared remaining time rather than a fixed length, so moving between
        /// pages keeps one running countdown.
        /// </summary>
        void IniciaTimer()
        {
            TimerMinutos = TimeOnly.Parse("00:00");
            // Overwrites the 00:00 parsed just above with the time left in App.Timer_Venta.
            TimerMinutos = App.Timer_Venta;
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            // Elapsed fires every 1000 ms on a thread-pool thread until Stop or Dispose.
            timer.Elapsed += TimerElapsed;
            timer.Start();
            timer.Enabled = true;
        }

        async void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Subtracts one second per tick, so a start of 00:05:00 reaches 00:00:00 after 300
            // ticks.
            TimerMinutos = TimerMinutos.Add(-TimeSpan.FromSeconds(1));
            // Written back on every tick so the remaining time outlives this component.
            App.Timer_Venta = TimerMinutos;
            // StateHasChanged must run on the renderer's context, and InvokeAsync queues it there
            // from the timer thread; it is not awaited.
            InvokeAsync(StateHasChanged);
            // Expiry is detected only by an exact match with midnight, which one-second steps from
            // a whole-second start will hit.
            if (TimerMinutos == TimeOnly.Parse("00:00"))
            {
                // Stopping first keeps further ticks from decrementing past zero while the dialog
                // is awaited.
                timer.Stop();
                timer.Enabled = false;
                // Pins the shared value at zero for any reader after expiry.
                App.Timer_Venta = TimeOnly.Parse("00:00");
                // The message is awaited first, so the holds are released and the app navigates
                // only after the buyer closes the dialog. LimpiarTimer starts once the holds are
                // released.
                await MandaMensaje("Se Terminó el tiempo para realizar su compra, intente de nuevo");
                await EliminaReservac();
                LimpiarTimer();
            }
        }

        /// <summary>
        /// Returns the app to its root page; any exception is swallowed, so a failed navigation
        /// leaves the user on this page.
        /// </summary>
        async void LimpiarTimer()
        {
            try
            {
                // Dispatch queues the push on the UI thread and does not wait for it, so the modal
                // MainPage push is not awaited here.
                Application.Current.Dispatcher.Dispatch(() =>
                {
                    Application.Current.MainPage.Navigation.PushModalAsync(new MainPage());
                });

                // Clears the navigation stack down to its root page.
                await Application.Current.MainPage.Navigation.PopToRootAsync();
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Wraps the release so a failure in EliminaReserva is swallowed and LimpiarTimer still
        /// runs afterwards.
        /// </summary>
        async Task EliminaReservac()
        {
            try
            {
                // Passes the whole selected-trip object, so the release works from the same
                // purchase the page displays.
                await EliminaReserva.EliminaReserva(selCorrida);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Called when the component is removed, which stops further ticks from firing after the
        /// user navigates away.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
        }

        void PaginaPasajeros()
        {
            try
            {
                // The two false arguments mean client-side navigation without a forced reload, and
                // the current history entry is kept rather than replaced.
                navManager.NavigateTo("/Pasajeros", false, false);
            }
            catch (Exception)
            {
                
            }
        }

        void FormPago()
        {
            try
            {
                // Moves on to the payment page with the same client-side, non-replacing navigation
                // as Regresar.
                navManager.NavigateTo("/PagoConekta", false, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Awaits the dialog until it is closed, and AllowOutsideClick false means a click outside
        /// does not dismiss it; errors are swallowed so the expiry steps that follow still run.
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
    }
}
