/*
 * Serves as the start screen at "/". On initialization it compares the installed app's build
 * number with the one the version service reports for the app type in Tipo. When no update is
 * needed it shows a start button that navigates to the trip-data page; when one is needed it shows
 * only a download link. It also seeds the session's random reservation key in the injected
 * CorridaSelecionada and resets App.Timer_Venta. Until ObtieneVersion completes, nbanAct is still
 * false, so the start button may render briefly before the update prompt replaces it.
 */
using RenmeRel.Models;
using RenmeRel.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RenmeRel.Shared
{
    [Route("/")]
    [Layout(typeof(MainLayout))]
    public class MainPage : ComponentBase
    {
        #region Variables
        
        private VersionsViewModel Versiones = new VersionsViewModel();
        private List<tbVersionsApp> Listversions = new List<tbVersionsApp>();
        /// <summary>
        /// True when an update is required or the check failed: the start button is hidden and the
        /// download link is shown instead.
        /// </summary>
        private bool nbanAct;
        private string build;
        private string url;
        private string version;
        private string imageSource;
        /// <summary>
        /// Download address taken from the server record. It stays null when no record was found or
        /// the check threw, and is passed to the link as is.
        /// </summary>
        private string cUrlDesc;
        #endregion


        #region Parámetros

        /// <summary>
        /// Supplied by an ancestor cascading value. It selects which app type's version record is
        /// fetched and chooses between the two update-link branches.
        /// </summary>
        [CascadingParameter]
        public int Tipo { get; set; }

        #endregion

        #region Inyección

        [Inject]
        CorridaSelecionada selCorrida { get; set; }

        [Inject]
        NavigationManager navManager { get; set; }

        #endregion

        #region Vista

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center justify-content-center vh-100");
            builder.AddMarkupContent(4, "<div class=\"row\"><div class=\"col-12 text-center\"><img src=\"images/AP3.png\" style=\"width:90%;\"></div></div>");

            // The three mutually exclusive branches use separate sequence-number ranges, so the
            // renderer can tell them apart when nbanAct changes after the version check.
            if (!nbanAct)
            {
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "row");
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "col-12 text-center");
                builder.OpenElement(9, "button");
                builder.AddAttribute(10, "class", "btn botonInicio");
                builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PaginaSig));
                builder.AddMarkupContent(12, "\r\n    Inicio\r\n");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "row");
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "col text-center");
                builder.OpenElement(18, "p");
                builder.AddAttribute(19, "class", "p_version");
                builder.AddContent(20, "[ Ver. ");
                builder.AddContent(21, version);
                builder.AddContent(22, " ]");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            else if (Tipo == 1)
            {
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", "row text-center");
                builder.AddAttribute(25, "style", "padding:50% 0;");
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "col text-center");
                builder.OpenElement(28, "p");
                builder.AddAttribute(29, "class", "h3");
                builder.OpenElement(30, "a");
                builder.AddAttribute(31, "href", cUrlDesc);
                builder.AddAttribute(32, "class", "link-primary");
                builder.AddMarkupContent(33, "<img src=\"images/UpdateApp.png\">\r\n    Actualizar\r\n");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "row text-center");
                builder.AddAttribute(36, "style", "padding:50% 0;");
                builder.OpenElement(37, "div");
                builder.AddAttribute(38, "class", "col text-center");
                builder.OpenElement(39, "p");
                builder.AddAttribute(40, "class", "h3");
                builder.OpenElement(41, "a");
                builder.AddAttribute(42, "href", cUrlDesc);
                builder.AddAttribute(43, "class", "link-primary");
                builder.AddMarkupContent(44, "<img src=\"images/UpdateApp.png\">  \r\n    Actualizar\r\n");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion

        /// <summary>
        /// ObtieneVersion runs first, and its return value is ignored because it also stores its
        /// outcome in fields. Random.Next excludes its upper bound, so KeyRandom is a value from
        /// 100001 to 999998. AsientosViewModel uses it to tag this session's seat reservations and
        /// to filter them out of the occupied-seat list.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await ObtieneVersion();
            Random random = new Random();
            int nRand = random.Next(100001, 999999);
            selCorrida.KeyRandom = nRand;

            // Resets the shared sale timer to zero each time the start page initializes.
            App.Timer_Venta = TimeOnly.Parse("00:00");
        }

        private void ShowImage()
        {
            imageSource = "images/LogoTrans.png";
        }

        #region Eventos

        /// <summary>
        /// Navigates within the app without forcing a full reload and without replacing the history
        /// entry. Any exception is swallowed, so the button simply does nothing on failure.
        /// </summary>
        private void PaginaSig()
        {
            try
            {
                navManager.NavigateTo("/DatosViaje", false, false);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns whether an update is needed and stores the same value in nbanAct. Several cases
        /// land in the catch and force the update screen: a non-numeric build string, the service
        /// throwing, or no record matching Tipo, which makes First() throw. An empty list forces
        /// the update screen as well.
        /// </summary>
        private async Task<bool> ObtieneVersion()
        {
            try
            {
                string cVersBd = "";
                int nBuildBD = 0;

                #region Obtiene Información de la versión

                var appInfo = AppInfo.Current;
                version = appInfo.VersionString;
                build = appInfo.BuildString;
                // Example: a build string "14.2" becomes "14", and then the integer 14.
                build = ObtieneCompilacion(build);
                int nBuild = int.Parse(build);

                #endregion

                Listversions = await Versiones.CargaVersiones(Tipo);

                if (Listversions.Count > 0)
                {
                    var RegBd = Listversions.Where(x => x.TypeApp == Tipo).First();
                    cVersBd = RegBd.VersionApp;
                    nBuildBD = int.Parse(RegBd.Compilation);
                    cUrlDesc = RegBd.UrlDownload;

                    // Whether or not the version strings match, the result depends only on the
                    // build numbers. A server build of 15 against a local 14 sets nbanAct, while
                    // 14 against 14 clears it.
                    if (cVersBd == version)
                    {
                        if (nBuildBD > nBuild)
                            nbanAct = true;
                        else
                            nbanAct = false;
                    }
                    else
                    {
                        if (nBuildBD > nBuild)
                            nbanAct = true;
                        else
                            nbanAct = false;
                    }
                }
                else
                {
                    nbanAct = true;
                }
            }
            catch (Exception)
            {
                nbanAct = true;
            }
            return nbanAct;
        }

        /// <summary>
        /// Returns the text before the first dot. Split always yields at least one element, so a
        /// string without dots comes back whole ("7" stays "7"). An empty string returns empty, and
        /// the caller's int.Parse then throws.
        /// </summary>
        private string ObtieneCompilacion(string cCadena)
        {
            string[] words = cCadena.Split('.');
            string cPar = "";

            try
            {
                cPar = words[0];
            }
            catch (Exception)
            {
            }

            return cPar;
        }

        #endregion
    }
}
