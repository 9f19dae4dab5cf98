/*
 * Component tests of the start page, the PDF viewer, the forecast table and the trip search form,
 * built on the render, wait and notice helpers of the Prueba base. The version test runs its own
 * copy of the test server from the aliased servidor assembly with an edited version list, and
 * points Servidores:Boletos at it until the finally block restores the setting. The viewer test
 * works the MAUI page on the app dispatcher.
 */
extern alias servidor;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using RenmeRel.Pages;
using RenmeRel.ViewModels;

namespace RenmeRel.Tests;

public class InicioTests : Prueba
{
    [Theory]
    [InlineData("1", false)]
    [InlineData("2", true)]
    public async Task Inicio_compara_la_compilacion_con_la_del_servidor(string compilacion, bool actualizar)
    {
        // A temporary copy of Datos/versiones.json with "Compilation": "1" replaced by the case's
        // build. With "2" the list names a newer build, so the page must offer the update link;
        // with "1" the list is unchanged, so the start button must show.
        string versiones = Path.GetTempFileName();
        File.WriteAllText(versiones, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Datos", "versiones.json"))
            .Replace("\"Compilation\": \"1\"", $"\"Compilation\": \"{compilacion}\""));
        // Port 0 lets the system pick a free port; the bound address is read from Urls only after
        // StartAsync.
        await using var otro = servidor::Servidor.ServidorVentas.Crear("http://127.0.0.1:0", versiones);
        await otro.StartAsync();
        string antes = App._Config["Servidores:Boletos"];
        App._Config["Servidores:Boletos"] = otro.Urls.First();
        try
        {
            // Zeroed so that the wait below passes only on a key drawn by this render.
            Sel.KeyRandom = 0;
            var cut = Pagina<Shared.MainPage>();
            // The page draws a session key once the check is done.
            cut.WaitForAssertion(() => Assert.NotEqual(0, Sel.KeyRandom));
            cut.WaitForAssertion(() =>
            {
                if (actualizar)
                {
                    Assert.Contains("Actualizar", cut.Find("a").TextContent);
                    Assert.Equal("https://tickets.example/descargas/RenmeRel.apk", cut.Find("a").GetAttribute("href"));
                    Assert.Empty(cut.FindAll("button"));
                }
                else
                {
                    Assert.Equal("Inicio", cut.Find("button").TextContent.Trim());
                    Assert.Equal("[ Ver. 1.0 ]", cut.Find("p.p_version").TextContent);
                    Assert.DoesNotContain("Actualizar", cut.Markup);
                }
            });
        }
        finally
        {
            App._Config["Servidores:Boletos"] = antes;
            File.Delete(versiones);
        }
    }

    [Fact]
    public async Task VerPDF_muestra_el_boleto_lo_abre_lo_comparte_y_vuelve_al_inicio()
    {
        App.Namepdf = "BoletoPrueba.pdf";
        string archivo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), App.Namepdf);
        var hilo = Application.Current!.Dispatcher;
        VerPDF pagina = null;
        await hilo.DispatchAsync(() => Application.Current.MainPage!.Navigation.PushModalAsync(pagina = new VerPDF()));
        Esperar(() => ((VerPDFViewModel)pagina.BindingContext).PdfSource == archivo);

        // Finds the button by its exact text among the Grid's children and raises Clicked as a tap
        // would; Single throws if the text is missing or repeated.
        void Pulsar(string texto) => hilo.Dispatch(() =>
            ((IButtonController)((Grid)pagina.Content).Children.OfType<Button>().Single(b => b.Text == texto)).SendClicked());
        Pulsar("Descargar");
        Esperar(() => MauiPlatform.Lanzador.UltimoArchivo == archivo);
        Pulsar("Compartir");
        Esperar(() => MauiPlatform.Compartir.UltimoArchivo == archivo);
        Pulsar("Finalizar");
        Esperar(() => Modales[^1] is MainPage);
    }

    [Fact]
    public void FetchData_lista_cinco_pronosticos()
    {
        var cut = Pagina<FetchData>();
        cut.WaitForAssertion(() => Assert.Equal(5, cut.FindAll("tbody tr").Count));
    }

    [Fact]
    public void DatosViaje_busca_y_al_cambiar_el_origen_pide_otra_vez_el_destino()
    {
        var cut = Pagina<DatosViaje>();
        // Opens the chooser at index boton of button.Selected (0 for origin, 1 for destination)
        // and picks the place by its exact text.
        void Punto(int boton, string nombre)
        {
            cut.FindAll("button.Selected")[boton].Click();
            cut.FindAll("button.buttonOrig").Single(b => b.TextContent == nombre).Click();
        }
        void Buscar() => cut.FindAll("button.buttonInicio").Single(b => b.TextContent == "Buscar").Click();
        Punto(0, "Cordoba");
        Punto(1, "Xalapa");
        // Aceptar takes the picker's preset day, which the last assertion expects to be today.
        cut.FindAll("button.buttonInicio").Single(b => b.TextContent == "Fecha").Click();
        cut.FindAll("button").Single(b => b.TextContent.Trim() == "Aceptar").Click();
        // Changing the origin clears the chosen destination, so this search must stop with the
        // notice.
        Punto(0, "Orizaba");
        Buscar();
        Assert.Equal(["Existen Datos por Seleccionar..."], Avisos());
        Punto(1, "Xalapa");
        Buscar();
        cut.WaitForAssertion(() => Assert.EndsWith("/Corridas", Services.GetRequiredService<NavigationManager>().Uri));
        Assert.Equal((40, 39, DateTime.Today), (Sel.NodoOrigenSeleccionado, Sel.NodoDestinoSeleccionado, Sel.FechaSeleccionada));
    }

    [Fact]
    public void DatosViaje_sin_fecha_avisa_y_no_busca()
    {
        // Fecha is never pressed, so the search warns and the address stays at the root.
        var cut = Pagina<DatosViaje>();
        cut.FindAll("button.Selected")[0].Click();
        cut.FindAll("button.buttonOrig").Single(b => b.TextContent == "Cordoba").Click();
        cut.FindAll("button.Selected")[1].Click();
        cut.FindAll("button.buttonOrig").Single(b => b.TextContent == "Xalapa").Click();
        cut.FindAll("button.buttonInicio").Single(b => b.TextContent == "Buscar").Click();
        Assert.Equal(["Existen Datos por Seleccionar..."], Avisos());
        Assert.Equal("http://localhost/", Services.GetRequiredService<NavigationManager>().Uri);
    }
}
