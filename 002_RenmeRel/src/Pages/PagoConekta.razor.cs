/*
 * Renders a card payment page as a hand-built Blazor render tree and runs a sale countdown that is
 * shared with the rest of the app through App.Timer_Venta. OnInitialized starts a one-second
 * System.Timers.Timer and reads the purchase total from the injected CorridaSelecionada, and the
 * header shows both. Card number, name, phone, expiry and CVC are bound as strings. Pressing Pagar
 * runs RealizaPago, which checks the fields are present, copies them onto selCorrida.Compra,
 * pauses the countdown, shows a loader and hands the purchase to PagosViewModel.EjecutaPagar. A
 * confirmed charge zeroes the shared countdown and pushes a VerPDF page, while a refused or failed
 * one restores the form and resumes the countdown. If the countdown reaches zero first, the
 * reservation on selCorrida is released and the app returns to a MainPage.
 */
using RenmeRel.Models;
using RenmeRel.Services;
using RenmeRel.ViewModels;

using CurrieTechnologies.Razor.SweetAlert2;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Microsoft.Maui.Dispatching;

using System.Globalization;
using System.Timers;

namespace RenmeRel.Pages
{
    /// <summary>
    /// Blazor component whose markup comes only from BuildRenderTree; it implements IDisposable so
    /// the countdown timer is released with the page.
    /// </summary>
    [Route("/PagoConekta")]
    public class PagoConekta : ComponentBase, IDisposable
    {
        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        private SweetAlertService sweetAlertService { get; set; }

        [Inject]
        private CorridaSelecionada selCorrida { get; set; }

        [Inject]
        private NavigationManager navManager { get; set; }

        /// <summary>
        /// Supplied by an ancestor cascading value. A value of 1 selects the viewport-height layout
        /// styles in BuildRenderTree, and any other value selects the padding-based ones.
        /// </summary>
        [CascadingParameter]
        public int Tipo { get; set; }


        public List<BoletoSeleccionado> listaBoletos = new List<BoletoSeleccionado>();
        /// <summary>
        /// Receives the purchase in EjecutaPagar and holds cMensa, the text RealizaPago shows after
        /// that call.
        /// </summary>
        private PagosViewModel Pago = new PagosViewModel();

        //Variables Generales
        private decimal TotalCompra;
        /// <summary>
        /// Taken from App._Config in OnInitialized and passed unchanged to EjecutaPagar.
        /// </summary>
        private IConfiguration _config;

        //variables para captura de datos 
        private int nTarjeta;
        /// <summary>
        /// Raw strings taken from the input elements' change events; ValidaDatos checks only that
        /// each is non-empty before they are copied to selCorrida.Compra.
        /// </summary>
        private string cNumTar;
        private string cMes, cYear;
        private string cCvc;
        private string cNombre;
        private string cTelefono;
        /// <summary>
        /// Set by Cargando and cleared only when a charge fails or throws; while true,
        /// BuildRenderTree adds the PaginaCargando overlay.
        /// </summary>
        private bool IsLoading;

        private string cClassCor = "row border-1 border-danger";
        /// <summary>
        /// Image shown inside the CVV help modal.
        /// </summary>
        private string cRutaImg = "images/Tarjeta.png";
        private string cClassBoton = "rounded-pill";
        private string cClassCont = "row d-flex justify-content-center align-items-center vh-100";
        private string cClasDivCon = "container-fluid"; 
        /// <summary>
        /// Bound to the Pagar button's disabled attribute, so the button stays disabled from
        /// Cargando until a charge fails or throws.
        /// </summary>
        private bool isDisabled;
        private bool nPagoRea;
        private bool nRecarga;

        /// <summary>
        /// Filled by AddElementReferenceCapture during rendering and used by the Foco handlers to
        /// move focus; they point at real elements only after the first render.
        /// </summary>
        private ElementReference cNumMesTar, cbtnPagar, cNumTel;        

        //Diseño de la pagina
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each builder call has a fixed sequence number so the diff can match frames across
            // renders; the two style branches use 0 and 1 so their markup is never matched to each
            // other.
            if (Tipo == 1)
            {
                builder.AddMarkupContent(0, "<style>\r\n        .container1_pc{\r\n            height:24vh;\r\n        }\r\n\r\n        .container2_pc {\r\n            height: 14vh;\r\n        }\r\n\r\n        .container3_pc {\r\n            height: 51vh;\r\n        }\r\n\r\n        .container4_pc {\r\n            height: 5vh;\r\n        }\r\n\r\n        @media (min-width: 390px) {\r\n            .container1_pc {\r\n                height: 20vh;\r\n            }\r\n\r\n            .container2_pc {\r\n                height: 12vh;\r\n            }\r\n\r\n            .container3_pc {\r\n                height: 47vh;\r\n            }\r\n\r\n            .container4_pc {\r\n                height: 5vh;\r\n            }\r\n        }\r\n    </style>");
            }
            else
            {
                builder.AddMarkupContent(1, "<style>\r\n        .container1_pc {\r\n            padding-bottom:4%;\r\n        }\r\n\r\n        .container2_pc {\r\n            padding-bottom: 4%;\r\n        }\r\n\r\n        .container3_pc {\r\n            padding-bottom: 20%;\r\n        }\r\n\r\n        .container4_pc {\r\n            height: 0%;\r\n        }        \r\n    </style>");
            }

            //Encabezado con el tiempo y el total
            builder.OpenElement(2, "div");
            // Header block with the remaining time and the purchase total; the div just opened is
            // closed after the required-fields note.
            builder.AddAttribute(3, "class", "container-fluid enca_pasajeros container1_pc");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-around");
            builder.AddAttribute(6, "style", "background-color:#253751;");
            builder.AddMarkupContent(7, "<div class=\"row\"><div class=\"col\"><div class=\"text-center\"><p class=\"h1\" style=\"color:#ffffff\">Selección de Asientos</p></div></div></div>\r\n        ");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "row");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "text-center");
            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "tiempo");
            builder.AddAttribute(16, "style", "color:#FFFFFF");
            builder.AddContent(17, "Tiempo: ");
            // TimerMinutos is a TimeOnly and the mm:ss format drops the hour, so 00:04:07 shows as
            // 04:07; TimerElapsed re-renders every second so this text follows the countdown.
            builder.AddContent(18, TimerMinutos.ToString("mm:ss"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n    \r\n    ");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row p-1");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "d-flex flex-row align-items-center justify-content-between");
            builder.AddAttribute(24, "style", "border: 1px solid red; border-radius: 5px; padding-bottom:5px; padding-top:5px;");
            builder.AddMarkupContent(25, "<div class=\"p-1\"><span class=\"font_t_venta\" style=\"color:#E40808\"> Total:</span></div>\r\n            ");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "p-1");
            builder.OpenElement(28, "span");
            builder.AddAttribute(29, "class", "font_t_venta");
            builder.AddAttribute(30, "style", "color:#253751");
            // Uses the current culture's currency format; if DatosPrecios caught an exception,
            // TotalCompra is still 0 and a zero amount is shown.
            builder.AddContent(31, string.Format("{0:C}", TotalCompra));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(32, "\r\n    ");
            builder.AddMarkupContent(33, "<div class=\"row\"><p class=\"letra_nota_pago\" style=\"color:#73848c \"><small>*Campos Obligatorios</small></p></div>");
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n\r\n");
            builder.AddMarkupContent(35, "<div class=\"container-fluid container2_pc\" style=\"padding-right:16px; padding-left:16px;\"><div class=\"row justify-content-start\" style=\"border: 1px solid #253751; border-radius: 5px; padding-top:15px;\"><div class=\"row\"><div class=\"col align-self-start\"><p class=\"letra_pagcon\" style=\"color:#253751\">Credito/Debito</p></div>\r\n            <div class=\"col\"><img class=\"img-fluid\" src=\"images/visacard.png\"></div></div>\r\n        <div class=\"row align-items-center\"><div class=\"col text-end\"><p class=\"letra_nota_pago\" style=\"color:#73848c \"><small>**No se aceptan pagos con tarjetas American Express</small></p></div></div></div></div>\r\n\r\n");

            //Captura de datos de la tarjeta
            builder.OpenElement(36, "div");
            // Card data block. The div opened just above stays open past the CVC field, so the
            // loader and the CVV modal render inside it.
            builder.AddAttribute(37, "class", "container-fluid container3_pc");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "p-1");
            builder.AddMarkupContent(40, "<div class=\"row align-items-start\"><span class=\"letra_pagcon p-0\" style=\"color:#253751\">Numero de Tarjeta</span></div>\r\n            ");
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "row align-items-start");
            builder.OpenElement(43, "input");
            builder.AddAttribute(44, "id", "idTar");
            builder.AddAttribute(45, "type", "number");
            builder.AddAttribute(46, "class", "form-control letra_pagcon");
            builder.AddAttribute(47, "placeholder", "XXXX XXXX XXXX XXXX");
            builder.AddAttribute(48, "style", "border:1px solid #E40808");
            // Browser-side limit that cancels further key presses once the field holds 16
            // characters; ValidaDatos does not check length.
            builder.AddAttribute(49, "onkeypress", "if(this.value.length==16) return false;");
            // Written with the invariant culture and read back by the onchange binder;
            // SetUpdatesAttributeName tells the renderer this handler changes value, keeping the
            // DOM value and cNumTar in step across re-renders.
            builder.AddAttribute(50, "value", BindConverter.FormatValue(cNumTar, CultureInfo.InvariantCulture));
            // The binder runs on the change event, which fires when the field is committed or
            // loses focus, not on each key; until then cNumTar keeps its previous value.
            builder.AddAttribute(51, "onchange", EventCallback.Factory.CreateBinder(this, (string valor) => cNumTar = valor, cNumTar, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(52, "\r\n            ");
            builder.AddMarkupContent(53, "<div class=\"row align-items-start pt-4\"><p class=\"letra_pagcon p-0 letra_pagcon\" style=\"color:#253751\">Nombre del Tarjetahabiente</p></div>\r\n            ");
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "row align-items-start");
            builder.OpenElement(56, "input");
            builder.AddAttribute(57, "type", "text");
            builder.AddAttribute(58, "class", "form-control form-control-sm letra_pagcon");
            builder.AddAttribute(59, "style", "text-transform:uppercase; border:1px solid #E40808");
            // Client-side key filter that tests event.key for any letter, comma or space. A digit
            // key such as "5" is refused, while named keys like "Backspace" or "Enter" contain
            // letters and pass.
            builder.AddAttribute(60, "onkeydown", "return /[a-z, ]/i.test(event.key)");
            // Enter in the name field moves focus to the phone input through FocoTel.
            builder.AddAttribute(61, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, FocoTel));
            // OnInput rewrites cNombre in uppercase on every keystroke; the CSS text-transform
            // only changes how the text looks.
            builder.AddAttribute(62, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInput));
            builder.AddAttribute(63, "value", BindConverter.FormatValue(cNombre, null));
            builder.AddAttribute(64, "onchange", EventCallback.Factory.CreateBinder(this, (string valor) => cNombre = valor, cNombre, null));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(65, "\r\n            ");
            builder.AddMarkupContent(66, "<div class=\"row align-items-start pt-4\"><p class=\"letra_pagcon p-0\" style=\"color:#253751\">Telefono</p></div>\r\n            ");
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "row align-items-start");
            builder.OpenElement(69, "input");
            builder.AddAttribute(70, "type", "number");
            builder.AddAttribute(71, "class", "form-control form-control-sm letra_pagcon");
            builder.AddAttribute(72, "style", "text-transform:uppercase; border:1px solid #E40808");
            // Same key-press limit as the card number, here at 10 characters.
            builder.AddAttribute(73, "onkeypress", "if(this.value.length==10) return false;");
            builder.AddAttribute(74, "value", BindConverter.FormatValue(cTelefono, CultureInfo.InvariantCulture));
            builder.AddAttribute(75, "onchange", EventCallback.Factory.CreateBinder(this, (string valor) => cTelefono = valor, cTelefono, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            // Captured so FocoTel can focus this field.
            builder.AddElementReferenceCapture(76, referencia => cNumTel = referencia);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(77, "\r\n\r\n            ");
            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "row align-items-start pt-4");
            builder.AddMarkupContent(80, "<div class=\"col-7 p-0\"><span class=\"letra_pagcon p-0\" style=\"color:#253751\">Fecha de expiración [MM/AA]</span></div>\r\n                ");
            builder.AddMarkupContent(81, "<div class=\"col-3\">\r\n                    &nbsp;\r\n                </div>\r\n                ");
            builder.AddMarkupContent(82, "<div class=\"col-1 align-items-end\"><p class=\"letra_pagcon\" style=\"color:#253751\">CVV</p></div>\r\n                ");
            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "col-1");
            builder.OpenElement(85, "button");
            // Opens the CVV help modal through MuestraModalCVV.
            builder.AddAttribute(86, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MuestraModalCVV));
            builder.AddMarkupContent(87, "<img src=\"images/BotonSigno.png\" width=\"25px\" height=\"25px\">");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(88, "\r\n            ");
            builder.OpenElement(89, "div");
            builder.AddAttribute(90, "class", "row");
            builder.OpenElement(91, "div");
            builder.AddAttribute(92, "class", "col-3 p-0");
            builder.OpenElement(93, "input");
            builder.AddAttribute(94, "id", "nMes");
            builder.AddAttribute(95, "type", "number");
            builder.AddAttribute(96, "class", "form-control letra_pagcon");
            builder.AddAttribute(97, "style", "border:1px solid #E40808");
            builder.AddAttribute(98, "placeholder", "Mes");
            // Month and year are each cut off at two characters on key press, and no range check
            // is made anywhere here, so a month of 13 is kept as typed.
            builder.AddAttribute(99, "onkeypress", "if(this.value.length==2) return false;");
            builder.AddAttribute(100, "value", BindConverter.FormatValue(cMes, CultureInfo.InvariantCulture));
            builder.AddAttribute(101, "onchange", EventCallback.Factory.CreateBinder(this, (string valor) => cMes = valor, cMes, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            // Captured for FocoMes.
            builder.AddElementReferenceCapture(102, referencia => cNumMesTar = referencia);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(103, "\r\n\r\n                ");
            builder.OpenElement(104, "div");
            builder.AddAttribute(105, "class", "col-4 ");
            builder.OpenElement(106, "input");
            builder.AddAttribute(107, "id", "nYear");
            builder.AddAttribute(108, "type", "number");
            builder.AddAttribute(109, "class", "form-control letra_pagcon");
            builder.AddAttribute(110, "placeholder", "Año");
            builder.AddAttribute(111, "style", "border:1px solid#E40808");
            builder.AddAttribute(112, "onkeypress", "if(this.value.length==2) return false; ");
            builder.AddAttribute(113, "value", BindConverter.FormatValue(cYear, CultureInfo.InvariantCulture));
            builder.AddAttribute(114, "onchange", EventCallback.Factory.CreateBinder(this, (string valor) => cYear = valor, cYear, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(115, "\r\n                ");
            builder.AddMarkupContent(116, "<div class=\"col\">\r\n                    &nbsp;\r\n                </div>\r\n            ");
            builder.OpenElement(117, "div");
            builder.AddAttribute(118, "class", "col-4 p-0");
            builder.OpenElement(119, "input");
            builder.AddAttribute(120, "id", "nCvc");
            builder.AddAttribute(121, "type", "number");
            builder.AddAttribute(122, "class", "form-control letra_pagcon");
            builder.AddAttribute(123, "placeholder", "CVC");
            builder.AddAttribute(124, "style", "border:1px solid #E40808");
            // The CVC allows up to four characters; Enter in this field moves focus to the Pagar
            // button via FocoPagar.
            builder.AddAttribute(125, "onkeypress", "if(this.value.length==4) return false;");
            builder.AddAttribute(126, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, FocoPagar));
            builder.AddAttribute(127, "value", BindConverter.FormatValue(cCvc, CultureInfo.InvariantCulture));
            builder.AddAttribute(128, "onchange", EventCallback.Factory.CreateBinder(this, (string valor) => cCvc = valor, cCvc, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            //Loader mientras se realiza el pago
            if (IsLoading)
            {
                // Overlay for the payment in progress, rendered while IsLoading is true.
                builder.OpenElement(129, "div");
                builder.AddAttribute(130, "class", "modal1");
                builder.AddAttribute(131, "tabindex", "-1");
                builder.AddAttribute(132, "style", "display:block");
                builder.OpenElement(133, "div");
                builder.AddAttribute(134, "class", "row justify-content-center");
                builder.OpenElement(135, "div");
                builder.AddAttribute(136, "class", "modal-body");
                builder.OpenElement(137, "div");
                builder.AddAttribute(138, "class", "row");
                builder.OpenElement(139, "div");
                builder.AddAttribute(140, "class", "col d-flex justify-content-center align-items-center");
                builder.OpenComponent<PaginaCargando>(141);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            //Modal con la explicacion del CVV
            if (mostrarModal)
            {
                // CVV help dialog, shown while mostrarModal is true; its close button calls
                // CloseDialog, and the dark background comes from the inline style.
                builder.OpenElement(142, "div");
                builder.AddAttribute(143, "class", "modal  border-danger mb-3");
                builder.AddAttribute(144, "tabindex", "-1");
                builder.AddAttribute(145, "style", "display:block; background-color: rgba(0,0,0,0.6);");
                builder.OpenElement(146, "div");
                builder.AddAttribute(147, "class", "modal-dialog modal-dialog-centered");
                builder.OpenElement(148, "div");
                builder.AddAttribute(149, "class", "modal-content");
                builder.OpenElement(150, "div");
                builder.AddAttribute(151, "class", "modal-header");
                builder.OpenElement(152, "button");
                builder.AddAttribute(153, "type", "button");
                builder.AddAttribute(154, "class", "btn-close");
                builder.AddAttribute(155, "data-bs-dismiss", "modal");
                builder.AddAttribute(156, "aria-label", "Close");
                builder.AddAttribute(157, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDialog));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(158, "\r\n                        ");
                builder.OpenElement(159, "div");
                builder.AddAttribute(160, "class", "card text-center");
                builder.OpenElement(161, "div");
                builder.AddAttribute(162, "class", "card-body");
                builder.AddMarkupContent(163, "<h3 class=\"card-title\" style=\"color: #E40808; font-weight: bold;\">\r\n                                    ¿Qué es CVV?\r\n                                </h3>\r\n                                ");
                builder.AddMarkupContent(164, "<p class=\"card-text\" style=\"color:#09286F; font-size: 20px; \">\r\n                                    Es la serie de tres números ubicados en la parte trasera de su tarjeta de crédito o débito\r\n                                </p>\r\n                                ");
                builder.AddMarkupContent(165, "<p class=\"card-text\" style=\"color:#09286F; font-size: 20px; \">\r\n                                    En el caso de las tarjetas más modernas, este código se consigue accediendo a la app de su\r\n                                    respectivo banco y accediendo a su tarjeta digital.\r\n                                </p>\r\n                                ");
                builder.AddMarkupContent(166, "<div><br></div>\r\n                                ");
                builder.OpenElement(167, "div");
                builder.OpenElement(168, "img");
                builder.AddAttribute(169, "src", cRutaImg);
                builder.AddAttribute(170, "width", "300px");
                builder.AddAttribute(171, "height", "150px");
                builder.AddAttribute(172, "alt", "1");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            // Closes the container3_pc card data container, after the loader and the modal inside
            // it.
            builder.CloseElement();
            builder.AddMarkupContent(173, "\r\n\r\n");

            //Boton de pago
            builder.OpenElement(174, "div");
            builder.AddAttribute(175, "class", "container-fluid container4_pc");
            builder.AddAttribute(176, "style", "padding-right:16px; padding-left:16px; align-items:end;");
            builder.OpenElement(177, "div");
            builder.AddAttribute(178, "class", "row text-center p-0");
            builder.OpenElement(179, "button");
            builder.AddAttribute(180, "class", "boton_pagar");
            // RealizaPago is async void, so the event callback regains control at its first
            // incomplete await, the delay inside Cargando. By then IsLoading and isDisabled are
            // already true, so the re-render after the click shows the loader and disables the
            // button.
            builder.AddAttribute(181, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RealizaPago));
            builder.AddAttribute(182, "disabled", isDisabled);
            builder.AddElementReferenceCapture(183, referencia => cbtnPagar = referencia);
            builder.AddMarkupContent(184, "\r\n                Pagar\r\n        ");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(185, "\r\n\r\n");
            // Hides the spin buttons WebKit draws on number inputs, so the card, phone, month,
            // year and CVC fields look like plain text boxes.
            builder.AddMarkupContent(186, "<style>\r\n    \r\n    input[type=number]::-webkit-inner-spin-button,\r\n    input[type=number]::-webkit-outer-spin-button {\r\n        -webkit-appearance: none;\r\n        margin: 0;\r\n    }\r\n</style>");
        }

        /// <summary>
        /// Runs before the first render: the countdown starts, then the configuration is captured
        /// and the total is read, so the first render already shows both.
        /// </summary>
        protected override void OnInitialized()
        {
            //Llama el timer            
            IniciaTimer();
            if (Tipo == 1)
            {
                cClasDivCon = "container";
                cClassCont = "row d-flex justify-content-center vh-100";
            }
            else
            {
                cClasDivCon = "container";
                cClassCont = "row d-flex justify-content-center align-items-center vh-100";
            }
            // App._Config is static and app-wide; it is kept here only for EjecutaPagar.
            _config = App._Config;
            

            DatosPrecios();
        }

        //Variables del timer
        private TimeOnly TimerMinutos;
        /// <summary>
        /// Without a synchronizing object, Elapsed fires on a thread-pool thread and not the
        /// renderer's, which is why TimerElapsed re-renders through InvokeAsync.
        /// </summary>
        System.Timers.Timer timer;

        //Metodos del Timer
        void IniciaTimer()
        {
            //Pone el tiempo
            TimerMinutos = TimeOnly.Parse("00:00");
            // Overwrites the parsed value at once. Because the remaining time lives in
            // App.Timer_Venta, the countdown continues from whatever other pages left there
            // instead of restarting.
            TimerMinutos = App.Timer_Venta;

            //Intervalo para que se valla disminuyendo, es cada 1 segundo
            timer = new System.Timers.Timer();
            // One tick per second; each tick subtracts one second in TimerElapsed.
            timer.Interval = 1000;

            //EventHandler para ocuparlo para la actualizacion constante del timer
            timer.Elapsed += TimerElapsed;
            //Start el timer
            timer.Start();
            //Marca el timer como active
            timer.Enabled = true;
        }

        //EventHandler para el timer
        private async void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //Actualiza el timer restandole un segundo
            TimerMinutos = TimerMinutos.Add(TimeSpan.FromSeconds(-1));
            // Written back on each tick so App.Timer_Venta holds the current remaining time for
            // other code; for example, 00:05:00 minus one second gives 00:04:59.
            App.Timer_Venta = TimerMinutos;
            //Actualización de la pagina
            await InvokeAsync(() => { StateHasChanged(); });

            //Cuando el timer llegue a 00:00 se limpiara
            if (TimerMinutos == TimeOnly.Parse("00:00"))
            {
                // Stopped first so no further ticks run while the message, the release and the
                // navigation below are in progress.
                timer.Stop();
                timer.Enabled = false;
                // Leaves the shared countdown at zero for the next code that reads it.
                App.Timer_Venta = TimeOnly.Parse("00:00");
                // Awaited, so the release below starts only after this dialog's task completes.
                await MandaMensaje("Se Terminó el tiempo para realizar su compra, intente de nuevo");
                // Releases the seats held on selCorrida, only after the countdown has expired, and
                // before the start page is put up.
                await EliminaReservac();
                LimpiarTimer();
            }
        }

        /// <summary>
        /// Errors are swallowed, and because the method is async void, TimerElapsed neither waits
        /// for the navigation nor sees it fail.
        /// </summary>
        private async void LimpiarTimer()
        {
            try
            {
                // Dispatch queues the push onto the UI thread and returns at once; PopToRootAsync
                // below is then called from this thread without waiting for that push.
                Application.Current.Dispatcher.Dispatch(() =>
                {
                    Application.Current.MainPage.Navigation.PushModalAsync(new MainPage());
                });
                await Application.Current.MainPage.Navigation.PopToRootAsync();
            }
            catch (Exception e)
            {
 
            }
        }

        //Toma lo que esta en el input y cambia las minisculas a mayusculas
        private void OnInput(ChangeEventArgs args)
        {
            //Atrapa el texto en la variable
            string text = args.Value?.ToString() ?? string.Empty;

            //Cambia lo que hay en la variable "cNombre" a mayusculas
            cNombre = text.ToUpper();
        }

        /// <summary>
        /// One helper per page instance, used only by EliminaReservac.
        /// </summary>
        EliminaReservaciones EliminaReserva = new EliminaReservaciones();

        /// <summary>
        /// Releases the reservation on selCorrida with two calls in sequence. If the first throws,
        /// the second is skipped, and any exception is swallowed, so the time-out path still goes
        /// on to navigation.
        /// </summary>
        async Task EliminaReservac()
        {
            try
            {
                await EliminaReserva.EliminaReserva(selCorrida);
                await EliminaReserva.EliminaReservaTime(selCorrida);
            }
            catch (Exception e)
            {

            }
        }
        
        /// <summary>
        /// Disposes the timer created in OnInitialized so no ticks arrive after the page goes away;
        /// App.Timer_Venta keeps the last remaining time.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
        }
        
        /// <summary>
        /// Enter in the name field moves focus to the phone input; any other key leaves focus where
        /// it is.
        /// </summary>
        async Task FocoTel (KeyboardEventArgs arg)
        {
            try
            {
                if (arg.Key == "Enter")
                {
                    cNumTel.FocusAsync();
                }
            }
            catch(Exception e)
            {

            }
        }

        /// <summary>
        /// Moves focus to the expiry month input on Enter, in the same way as FocoTel.
        /// </summary>
        async Task FocoMes(KeyboardEventArgs arg)
        {
            try
            {
                if (arg.Key == "Enter")
                {
                    cNumMesTar.FocusAsync();
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Bound to keydown on the CVC field; Enter moves focus to the Pagar button.
        /// </summary>
        async Task FocoPagar(KeyboardEventArgs arg)
        {
            try
            {
                if (arg.Key == "Enter")
                {
                    cbtnPagar.FocusAsync();
                }
            }
            catch (Exception e)
            {

            }
        }

        //Metodos Generales
        void DatosPrecios()
        {
            try
            {
                // The total comes from the purchase already held on selCorrida.Compra; if that
                // call throws, TotalCompra keeps its default of 0.
                TotalCompra = selCorrida.Compra.GetTotalCompra();
                

            }
            catch (Exception e)
            {
 
            }
        }

        //Realiza pago
        private async void RealizaPago()
        {
            // nVacios is true when a required field is missing, and nExito holds the result of
            // EjecutaPagar.
            bool nVacios = false;
            string cMensa = "";
            bool nExito = false;

            
            nRecarga = true;
            

            try
            {
                //Valido los datos
                nVacios = ValidaDatos();

                //Si nVacios es falso, sigue con el proceso
                if(!nVacios)
                {
                    //Asigna los datos al modelo de compra
                    selCorrida.Compra.NombreCliente = cNombre;
                    // Copied as typed, with no reformatting, onto the shared purchase that
                    // EjecutaPagar receives through selCorrida.
                    selCorrida.Compra.Tarjeta = cNumTar;
                    selCorrida.Compra.cCvc = cCvc;
                    selCorrida.Compra.cMes = cMes;
                    selCorrida.Compra.cAnio = cYear;
                    selCorrida.Compra.Telefono = cTelefono;

                    //Realizo el pago y guardo la respuesta en una variable para verificar si fue exitoso
                    // The countdown stops while the card is charged, so expiry cannot release the
                    // seats of a charge that goes through; it resumes if the charge fails.
                    timer.Stop();
                    // Shows the loader and disables Pagar, then waits 8 seconds before the charge
                    // call starts.
                    await Cargando();

                    // When this returns false, Pago.cMensa holds the text shown to the user. When it
                    // returns true, Pago.cMensa tells what failed after the charge, if anything.
                    nExito = await Pago.EjecutaPagar(selCorrida, _config);
                    //Si el pago es exitoso camibio el mensaje
                    if(nExito)
                    {
                        cMensa = "Pago Realizado Correctamente";

                        // Awaited, so any second message and the VerPDF page come only after this
                        // confirmation completes.
                        await MandaMensajeConfir(cMensa);
                        // A non-empty Pago.cMensa after a successful charge is shown as a further
                        // dialog.
                        if (Pago.cMensa != "")
                            await MandaMensaje(Pago.cMensa);
                        // Limpiar is async void and not awaited, so RealizaPago ends while Limpiar
                        // is still dispatching the VerPDF page; IsLoading stays true on this path.
                        Limpiar();
                    }
                    else
                    {
                        cMensa = Pago.cMensa;
                        if (cMensa != "")
                        {
                            // Not awaited, so the form is reset and the countdown resumed below
                            // while the dialog is still open; an empty message shows no dialog.
                            MandaMensaje(cMensa);
                        }
                        //Se cambia a falso el recarga para recargar la pagina
                        nRecarga = false;
                        IsLoading = false;
                        isDisabled = false;
                        // Resumes from the paused value, since TimerMinutos is not changed while
                        // the timer is stopped.
                        timer.Start();
                        // Needed because this runs after awaits, later than the click's own
                        // re-render; without it the loader and the disabled button would stay on
                        // screen.
                        StateHasChanged();
                    }

                }
                else
                {
                    // On a validation failure the timer keeps running and the form stays enabled,
                    // because nothing has changed yet; the dialog is not awaited.
                    cMensa = "Falta algún valor o está incorrecto";

                    MandaMensaje(cMensa);
                }
            }
            catch(Exception e)
            {
                // An error clears the loader, re-enables Pagar, resumes the countdown and is shown.
                nRecarga = false;
                IsLoading = false;
                isDisabled = false;
                timer.Start();
                StateHasChanged();
                MandaMensaje(e.Message);
            }
        }

        /// <summary>
        /// Returns true when any of the six fields is null or empty, which RealizaPago reads as
        /// missing data. Only presence is checked, so a single space or a three-digit card number
        /// passes; for example, cTelefono = "" gives true and no charge is attempted.
        /// </summary>
        private bool ValidaDatos()
        {
            bool value = false;
            try
            {
                //Verifica que que los campos no esten vacios
                if (cNumTar == "" || cNumTar == null || cMes == "" || cMes == null || cYear == "" || cYear == null || cCvc == "" 
                    || cCvc == null || cNombre == "" || cNombre == null || cTelefono == "" || cTelefono == null)
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

            }
            catch(Exception e)
            {

            }

            return value;
        }

        //SweertAlert
        private async Task MandaMensaje(string cMensaje)
        {
            try
            {
                // AllowOutsideClick is false, so the dialog closes only through Aceptar; every
                // message sent through here, errors included, uses the Question icon.
                await sweetAlertService.FireAsync(new SweetAlertOptions
                {
                    Text = cMensaje,
                    Icon = SweetAlertIcon.Question,
                    AllowOutsideClick = false,
                    ConfirmButtonText = "Aceptar"
                });

            }
            catch (Exception e)
            {
                
            }
        }

        private async Task MandaMensajeConfir(string cMensaje)
        {
            try
            {
                // Success variant with a title, used only for the confirmed-charge message.
                await sweetAlertService.FireAsync(new SweetAlertOptions
                {
                    Title = "Notificación",
                    Text = cMensaje,
                    Icon = SweetAlertIcon.Success,
                    AllowOutsideClick = false,
                    ConfirmButtonText = "Aceptar"
                });

            }
            catch (Exception e)
            {
                
            }
        }

        /// <summary>
        /// Sets the flags the loader and the Pagar button read, then holds for 8 seconds; since
        /// RealizaPago awaits this before EjecutaPagar, every payment attempt takes at least that
        /// long.
        /// </summary>
        private async Task Cargando()
        {
            try
            {
                IsLoading = true;
                isDisabled = true;
                await Task.Delay(8000);
            }
            catch(Exception e)
            {

            }
        }

        //Metodo limpiar y Regresar a la pagina principal
        private async void Limpiar()
        {
            try
            {
                // Keeps the countdown, stopped since the charge began, stopped after a confirmed
                // charge so expiry can no longer release seats that were just paid for.
                timer.Stop();
                timer.Enabled = false;
                // Zeroing App.Timer_Venta means later code that reads the shared countdown sees no
                // time left.
                App.Timer_Venta = TimeOnly.Parse("00:00");
                // Pushes VerPDF on the UI thread; the await covers only the dispatch, not the
                // completion of the modal push.
                await Application.Current.Dispatcher.DispatchAsync(() =>
                {
                    Application.Current.MainPage.Navigation.PushModalAsync(new VerPDF());
                });
                
            }
            catch(Exception e)
            {
 
            }
        }
        //Modal
        bool mostrarModal = false;

        /// <summary>
        /// Hides the CVV modal; it is bound to the modal's close button.
        /// </summary>
        void CloseDialog()
        {
            try
            {
                mostrarModal = false;
                StateHasChanged();
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Shows the CVV modal on the re-render that follows.
        /// </summary>
        private void MuestraModalCVV()
        {
            mostrarModal = true;
            StateHasChanged();
        }
    }



}
