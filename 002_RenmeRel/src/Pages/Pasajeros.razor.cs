/*
 * Collects a passenger name for every selected seat and a delivery email entered twice, for the
 * purchase held in the injected selCorrida, while a sale countdown runs. BuildRenderTree draws a
 * header with the remaining time, one card with a bound name input per ticket in
 * selCorrida.Compra.Boletos, two email inputs checked on every keystroke, and back and continue
 * buttons. OnInitialized starts a one-second System.Timers.Timer from App.Timer_Venta and seeds
 * the email flags from any stored address. Each tick writes the remaining time back to App. At
 * zero the page alerts the user, deletes the reservation and returns to the main page. Continuar
 * runs the name, email presence, format and match checks in that order, then uppercases the names
 * and navigates to /ConfirmaPasajeros.
 */
using RenmeRel.Models;
using RenmeRel.Services;
using RenmeRel.ViewModels;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace RenmeRel.Pages
{
    /// <summary>
    /// Routed Blazor component that builds its markup by hand and writes names and the delivery
    /// address straight into selCorrida.Compra.
    /// </summary>
    [Route("/Pasajeros")]
    public class Pasajeros : ComponentBase, IDisposable
    {
        /// <summary>
        /// Cascaded value that picks the height of the scrollable seat area: 51vh when it is 1 and
        /// 58vh otherwise.
        /// </summary>
        [CascadingParameter]
        public int Tipo { get; set; }
        [Inject]
        private IJSRuntime? JSRuntime { get; set; }
        [Inject]
        private SweetAlertService? sweetAlertService { get; set; }
        /// <summary>
        /// Shared purchase state; BuildRenderTree dereferences it without a null check, so it must
        /// be registered for the page to render.
        /// </summary>
        [Inject]
        private CorridaSelecionada? selCorrida { get; set; }
        [Inject]
        private NavigationManager? navManager { get; set; }
        private EditContext? editContext;
        /// <summary>
        /// Class applied to the wrapper of each ticket card.
        /// </summary>
        private string cClassCor = "row";
        private string cClassCont = "row";
        /// <summary>
        /// Class of the container around the seat cards, assigned again in OnInitialized.
        /// </summary>
        private string cClasDivCon = "container-fluid";
        ConvierteFechas ConvFechas = new ConvierteFechas();
        PasajerosViewModel PasajeView = new PasajerosViewModel();
        private string cNombrePasa = "";
        private string cNomInp = "";
        /// <summary>
        /// Text of the confirmation field. It is kept only here, not in the purchase, and
        /// PaginaConfirmacion compares it with the stored address through ValidaCorAlt.
        /// </summary>
        private string cEmaAlt2;
        private bool IsLoading;
        /// <summary>
        /// IsValCor and IsValCorAlt hold the latest format check of each email field; both start
        /// false.
        /// </summary>
        private bool IsValCor;
        private bool IsValCorAlt;
        /// <summary>
        /// Each flag becomes 1 once the user has typed in its email field, and only then may the
        /// invalid-address warning under that field show.
        /// </summary>
        private int CargaCor1 = 0, CargaCor2 = 0;
        private string TextoIngresado;
        /// <summary>
        /// Element references filled in during rendering, so they can be focused only after the
        /// first render.
        /// </summary>
        private ElementReference cNomPas, cEmail, cEmailAlt, cbtnSig;
        EliminaReservaciones EliminaReserva = new EliminaReservaciones();
        /// <summary>
        /// Remaining sale time kept as a time of day that counts down toward midnight.
        /// </summary>
        private TimeOnly TimerMinutos;
        private System.Timers.Timer timer;
        //Construye la vista de captura de pasajeros y correo
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The two style branches use different sequence numbers because they are distinct
            // frames in the render tree.
            if (Tipo == 1)
            {
                builder.AddMarkupContent(0, "<style>\r\n        .row_scroll {\r\n            height: 51vh;\r\n        }\r\n    </style>");
            }
            else
            {
                builder.AddMarkupContent(1, "<style>\r\n        .row_scroll {\r\n            height: 58vh;\r\n        }\r\n    </style>");
            }
            //Encabezado con el tiempo restante
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container-fluid enca_pasajeros");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-around");
            builder.AddAttribute(6, "style", "background-color:#253751; height:11vh;");
            builder.AddMarkupContent(7, "<div class=\"row\"><div class=\"text-center\"><p class=\"h1\" style=\"color:#ffffff\">Recopilación de datos</p></div></div>");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "row");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "text-center");
            builder.OpenElement(12, "p");
            builder.AddAttribute(13, "class", "tiempo");
            builder.AddAttribute(14, "style", "color:#FFFFFF");
            builder.AddContent(15, "Tiempo: ");
            // The "mm:ss" format shows only minutes and seconds, e.g. 04:37 with four minutes
            // thirty-seven seconds left; the text refreshes every second because TimerElapsed
            // requests a render.
            builder.AddContent(16, TimerMinutos.ToString("mm:ss"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            //Fichas de los asientos seleccionados
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", cClasDivCon);
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row_scroll row justify-content-center p-1 align-items-center container-scroll");
            builder.AddAttribute(22, "style", "overflow: scroll;");
            // One card per ticket. The sequence numbers inside the loop repeat for every iteration
            // and no keys are set, so the renderer matches cards by position when the list
            // changes.
            foreach (BoletoSeleccionado item in selCorrida.Compra.Boletos)
            {
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", cClassCor);
                builder.AddAttribute(25, "style", "padding-top:10px;");
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "form-group form-group-lg p-3 letra_ficha");
                builder.AddAttribute(28, "style", "border: 1.5px solid red; border-radius: 5px; box-shadow: 0 4px 6px rgba(0, 0, 0, 0.1);");

                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "row");
                builder.AddMarkupContent(31, "<div class=\"col-5\"><div class=\"col align-items-start\"><p style=\"color: #253751; font-weight: bold;\"> Numero de Asiento</p></div></div>");
                builder.OpenElement(32, "div");
                builder.AddAttribute(33, "class", "col-7 text-end align-items-end");
                builder.OpenElement(34, "p");
                builder.AddAttribute(35, "style", "color: #253751; font-weight: bold;");
                builder.AddContent(36, item.nAsiento);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(38, "div");
                builder.AddAttribute(39, "class", "row");
                builder.AddMarkupContent(40, "<div class=\"col-5 align-items-start\"><p style=\"color: #253751; font-weight: bold;\">Tipo de Boleto</p></div>");
                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "col-7 text-end align-items-end");
                builder.OpenElement(43, "p");
                builder.AddAttribute(44, "style", "color: #253751; font-weight: bold;");
                builder.AddContent(45, item.cDescuento);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "row");
                builder.AddMarkupContent(49, "<div class=\"col-5 align-items-start\"><p style=\"color: #253751; font-weight: bold;\">Precio</p></div>");
                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "class", "col-7 text-end align-items-end");
                builder.OpenElement(52, "p");
                builder.AddAttribute(53, "style", "color: #253751; font-weight: bold;");
                builder.AddContent(54, string.Format("{0:C}", item.nPrecio));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(56, "div");
                builder.AddAttribute(57, "class", "row");
                builder.AddMarkupContent(58, "<div class=\"col-5 align-items-start\"><span style=\"color: #253751; font-weight: bold;\">Nombre del Pasajero</span></div>");
                builder.OpenElement(59, "div");
                builder.AddAttribute(60, "class", "col-7 text-end align-items-end");
                builder.OpenElement(61, "input");
                builder.AddAttribute(62, "type", "text");
                builder.AddAttribute(63, "autocomplete", "off");
                builder.AddAttribute(64, "style", "width: 100%; padding-left: 10px; text-transform:uppercase; border: 1.5px solid #253751; border-radius: 5px; box-shadow: 0 4px 6px rgba(0, 0, 0, 0.1);");
                // Inline browser handler: returning false cancels the key. The pattern is
                // unanchored and case-insensitive, so letters, comma and space pass. Named keys
                // such as Backspace or Tab pass too because their names contain letters, while
                // digits and most symbols are blocked.
                builder.AddAttribute(65, "onkeydown", "return /[a-z, ]/i.test(event.key)");
                builder.AddAttribute(66, "placeholder", "Nombre del Pasajero");
                builder.AddAttribute(67, "value", BindConverter.FormatValue(item.cPasajero));
                // Together with the value attribute and SetUpdatesAttributeName, this is the
                // manual form of two-way binding. The name is written into the ticket when the
                // input raises change, on blur or Enter, not on every keystroke.
                builder.AddAttribute(68, "onchange", EventCallback.Factory.CreateBinder(this, valor => item.cPasajero = valor, item.cPasajero));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            //Captura del correo de envio
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "row justify-content-center align-items-center letra_correo");
            builder.AddAttribute(72, "style", "height:25vh; background-color:#253751;");
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "form-group");

            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "row");
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "col");
            builder.AddMarkupContent(79, "<label for=\"Email1\" style=\"color: #FFFFFF; font-weight: bold;\">Correo de Envio</label>\r\n                        ");
            builder.OpenElement(80, "input");
            builder.AddAttribute(81, "type", "email");
            builder.AddAttribute(82, "class", "form-control letra_correo");
            builder.AddAttribute(83, "id", "Email1");
            builder.AddAttribute(84, "placeholder", "Ejemplo@hotmail.com");
            // oninput runs ValidaCorreo on each keystroke to refresh the warning, while the binder
            // below stores the address in selCorrida.Compra.Email only on change.
            builder.AddAttribute(85, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, ValidaCorreo));
            // Enter here moves focus to the confirmation field.
            builder.AddAttribute(86, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, PasaFocEmail));
            builder.AddAttribute(87, "autocomplete", "off");
            builder.AddAttribute(88, "value", BindConverter.FormatValue(selCorrida.Compra.Email));
            builder.AddAttribute(89, "onchange", EventCallback.Factory.CreateBinder(this, valor => selCorrida.Compra.Email = valor, selCorrida.Compra.Email));
            builder.SetUpdatesAttributeName("value");
            builder.AddElementReferenceCapture(90, referencia => cEmail = referencia);
            builder.CloseElement();
            // The warning stays hidden until the user types in this field, so a first load shows
            // none even when IsValCor is false.
            if (CargaCor1 == 1 && !IsValCor)
            {
                builder.AddMarkupContent(91, "<div class=\"border border-warning rounded\" style=\"background-color:#F4D03F \"><p class=\"text-danger\">Correo InValido</p></div>");
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "row");
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "class", "col");
            builder.AddMarkupContent(97, "<label for=\"Email2\" style=\"color: #FFFFFF; font-weight: bold;\">Confirmar Correo de Envio</label>\r\n                        ");
            builder.OpenElement(98, "input");
            builder.AddAttribute(99, "type", "email");
            builder.AddAttribute(100, "class", "form-control letra_correo");
            builder.AddAttribute(101, "id", "Email2");
            builder.AddAttribute(102, "placeholder", "Ejemplo@hotmail.com");
            // Same per-keystroke check for the confirmation field, updating IsValCorAlt and
            // CargaCor2.
            builder.AddAttribute(103, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, ValidaCorreoAlt));
            // Enter here moves focus to the Continuar button.
            builder.AddAttribute(104, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, PasaFocCon));
            builder.AddAttribute(105, "autocomplete", "off");
            builder.AddAttribute(106, "value", BindConverter.FormatValue(cEmaAlt2));
            builder.AddAttribute(107, "onchange", EventCallback.Factory.CreateBinder(this, valor => cEmaAlt2 = valor, cEmaAlt2));
            builder.SetUpdatesAttributeName("value");
            // PasaFocEmail focuses this reference, completing the Enter chain from the first email
            // field.
            builder.AddElementReferenceCapture(108, referencia => cEmailAlt = referencia);
            builder.CloseElement();
            if (CargaCor2 == 1 && !IsValCorAlt)
            {
                builder.AddMarkupContent(109, "<div class=\"border border-warning rounded\" style=\"background-color:#F4D03F \"><p class=\"text-danger\">Correo InValido</p></div>");
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            //Botones de navegacion
            builder.OpenElement(111, "div");
            builder.AddAttribute(112, "class", "container-fluid");
            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "row justify-content-end rounded border-0");
            builder.AddAttribute(115, "style", "height:5vh;");
            builder.OpenElement(116, "div");
            builder.AddAttribute(117, "class", "col d-flex justify-content-start");
            builder.OpenElement(118, "button");
            builder.AddAttribute(119, "type", "button");
            builder.AddAttribute(120, "class", "btn btn-outline-danger boton_reg_cont");
            builder.AddAttribute(121, "style", "border:0; font-weight: bold");
            builder.AddAttribute(122, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PaginaAsientos));
            builder.AddContent(123, "Regresar");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(125, "div");
            builder.AddAttribute(126, "class", "col d-flex justify-content-end");
            builder.OpenElement(127, "button");
            builder.AddAttribute(128, "type", "button");
            builder.AddAttribute(129, "class", "btn btn-outline-danger boton_reg_cont");
            builder.AddAttribute(130, "style", "border:0; font-weight: bold");
            builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PaginaConfirmacion));
            // PasaFocCon focuses this reference, so Enter in the confirmation field lands on
            // Continuar.
            builder.AddElementReferenceCapture(132, referencia => cbtnSig = referencia);
            builder.AddContent(133, "Continuar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        /// <summary>
        /// The countdown starts before the email flags are seeded from the stored address. Any
        /// exception is swallowed, so the page still renders with default state.
        /// </summary>
        protected override void OnInitialized()
        {
            try
            {
                IniciaTimer();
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
                ValidaPasajeCor();
            }
            catch (Exception)
            { }
        }
        //Metodos de control del tiempo
        private void IniciaTimer()
        {
            TimerMinutos = TimeOnly.Parse("00:00");
            // The midnight value above is overwritten at once. The countdown resumes from the last
            // remaining time a tick stored in App.Timer_Venta instead of starting fresh.
            TimerMinutos = App.Timer_Venta;
            // Configurar el temporizador para la cuenta regresiva
            timer = new System.Timers.Timer();
            // With no synchronizing object, Elapsed fires on a thread-pool thread every 1000 ms,
            // which is why the handler requests rendering through InvokeAsync.
            timer.Interval = 1000; // Intervalo de 1 segundo
            timer.Elapsed += TimerElapsed;
            timer.Start();
            timer.Enabled = true;
        }
        /// <summary>
        /// Each tick removes one second; starting from 05:00, the 300th tick reaches 00:00 and ends
        /// the sale.
        /// </summary>
        private async void TimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            // Disminuir el tiempo al pasar
            TimerMinutos = TimerMinutos.Add(TimeSpan.FromSeconds(-1));
            // Storing the value after every tick keeps the remaining time for the next IniciaTimer
            // call.
            App.Timer_Venta = TimerMinutos;
            // Hands the re-render to the renderer's dispatcher because this code runs off that
            // context. It is not awaited, so the zero check runs straight away.
            InvokeAsync(() => StateHasChanged());
            // Si el tiempo llega a cero, detener el temporizador
            if (TimerMinutos == TimeOnly.Parse("00:00"))
            {
                timer.Stop();
                timer.Enabled = false;
                App.Timer_Venta = TimeOnly.Parse("00:00");
                // The alert blocks outside clicks and is awaited, so the reservation is deleted
                // and navigation happens only after the user presses Aceptar.
                await MandaMensaje("Se Terminó el tiempo para realizar su compra, intente de nuevo");
                await EliminaReservac();
                LimpiarTimer();
            }
        }
        /// <summary>
        /// In the MAUI host, this queues a modal push of a new MainPage on the UI thread through
        /// the dispatcher, then pops the main page's navigation stack to its root. Errors are
        /// ignored.
        /// </summary>
        private async void LimpiarTimer()
        {
            try
            {
                Application.Current.Dispatcher.Dispatch(() =>
                Application.Current.MainPage.Navigation.PushModalAsync(new MainPage()));
                await Application.Current.MainPage.Navigation.PopToRootAsync();
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Releases the reservation held for selCorrida. Failures are swallowed so the timeout path
        /// still goes on to LimpiarTimer.
        /// </summary>
        private async Task EliminaReservac()
        {
            try
            {
                await EliminaReserva.EliminaReserva(selCorrida);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Disposing the timer stops further Elapsed events, so a timeout cannot fire for a page
        /// that is no longer shown.
        /// </summary>
        public void Dispose()
        {
            // Detener el temporizador cuando el componente se elimine
            timer.Dispose();
        }
        private async Task PasaFoco(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs args)
        {
            try
            {
                if (args.Key == "Enter")
                {
                    cEmail.FocusAsync();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// On Enter in the first email field, focus moves to the confirmation field through its
        /// captured reference; other keys do nothing.
        /// </summary>
        private async Task PasaFocEmail(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs args)
        {
            try
            {
                if (args.Key == "Enter")
                {
                    cEmailAlt.FocusAsync();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// On Enter in the confirmation field, focus moves to the Continuar button; other keys do
        /// nothing.
        /// </summary>
        private async Task PasaFocCon(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs args)
        {
            try
            {
                if (args.Key == "Enter")
                {
                    cbtnSig.FocusAsync();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Checks run in a fixed order and the first failure picks the message. A true result from
        /// ValidaPasaje counts as a seat without a name. Next, the view model's ValidaCorreo must
        /// report an address. Then both live format flags must be true. Last comes the match result
        /// from ValidaCorAlt, which is computed early but read only after both formats pass. For
        /// example, two well-formed but different addresses give "Los Correos no Coinciden Revise
        /// por favor".
        /// </summary>
        private async void PaginaConfirmacion()
        {
            bool lVali;
            String cMensaje = "";
            string cValidacion = "";
            try
            {
                lVali = PasajeView.ValidaPasaje(selCorrida);
                if (!lVali)
                {
                    lVali = PasajeView.ValidaCorreo(selCorrida);
                    if (lVali)
                    {
                        // Compares the confirmation text held in cEmaAlt2 with the address stored
                        // in the purchase.
                        lVali = PasajeView.ValidaCorAlt(selCorrida, cEmaAlt2);
                        if (IsValCor)
                        {
                            if (IsValCorAlt)
                            {
                                if (lVali)
                                {
                                    // The CSS text-transform on the name inputs only changes how
                                    // names look, so they are uppercased in the purchase itself
                                    // before leaving the page.
                                    ConvierteMayusculas();
                                    navManager.NavigateTo("/ConfirmaPasajeros", forceLoad: false, replace: false);
                                }
                                else
                                {
                                    cMensaje = "Los Correos no Coinciden Revise por favor";
                                    MandaMensaje(cMensaje);
                                }
                            }
                            else
                            {
                                cMensaje = "Verifique el Correo";
                                MandaMensaje(cMensaje);
                            }
                        }
                        else
                        {
                            cMensaje = "Verifique el Correo";
                            MandaMensaje(cMensaje);
                        }
                    }
                    else
                    {
                        cMensaje = "Escriba algun Correo";
                        MandaMensaje(cMensaje);
                    }
                }
                else
                {
                    cMensaje = "Alguno de los asientos no tiene nombre";
                    MandaMensaje(cMensaje);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Client-side navigation back to seat selection without reloading the app.
        /// </summary>
        private async void PaginaAsientos()
        {
            try
            {
                navManager.NavigateTo("/Asientos", forceLoad: false, replace: false);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Shows a modal info alert with a single Aceptar button that outside clicks cannot close.
        /// The task completes once the alert is closed, and errors from the alert service are
        /// swallowed.
        /// </summary>
        async Task MandaMensaje(String cMensaje)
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
        /*Metodo para Cambiar la propiedad IsLoading*/
        async Task Cargando()
        {
            try
            {
                IsLoading = true;
            }
            catch (Exception)
            {
            }
        }
        /*Metodo para validar el correo de ingreso*/
        public async Task ValidaCorreo(ChangeEventArgs args)
        {
            string cCorreo = args.Value?.ToString();
            IsValCor = true;
            try
            {
                IsValCor = PasajeView.ValidaFormatoEmail(cCorreo);
                CargaCor1 = 1;
            }
            catch (Exception)
            { }
        }
        /*Metodo para Validar el Correo de confirmación */
        public async Task ValidaCorreoAlt(ChangeEventArgs args)
        {
            string cCorreo = args.Value?.ToString();
            IsValCorAlt = true;
            try
            {
                IsValCorAlt = PasajeView.ValidaFormatoEmail(cCorreo);
                CargaCor2 = 1;
            }
            catch (Exception)
            { }
        }
        //valida el contenido del pasajero y el correo de envio
        private void ValidaPasajeCor()
        {
            string cCorreo = "";
            try
            {
                if (selCorrida.Compra.Boletos.Count > 0)
                {
                    cCorreo = selCorrida.Compra.Email;
                    // Without a stored address, IsValCor and IsValCorAlt stay false and the
                    // confirmation field stays empty, so Continuar reports "Verifique el Correo"
                    // until the user types valid addresses in both fields.
                    if (cCorreo == null)
                    {
                        IsValCor = false;
                    }
                    else
                    {
                        IsValCor = PasajeView.ValidaFormatoEmail(cCorreo);
                        IsValCorAlt = IsValCor;
                        // When returning with an address already stored, the confirmation field is
                        // prefilled with it and both fields take its format check, so the user need
                        // not retype a valid one.
                        cEmaAlt2 = selCorrida.Compra.Email;
                    }
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Called only after every check in PaginaConfirmacion has passed. ToUpper uses the current
        /// culture's casing rules.
        /// </summary>
        private void ConvierteMayusculas()
        {
            try
            {
                if (selCorrida.Compra.Boletos.Count > 0)
                {
                    foreach (BoletoSeleccionado itm in selCorrida.Compra.Boletos)
                    {
                        itm.cPasajero = itm.cPasajero.ToUpper();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
