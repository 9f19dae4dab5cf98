using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using RenmeRel.Models;
using RenmeRel.Pages;
using RenmeRel.ViewModels;

namespace RenmeRel.Tests;

public class CompraTests : Prueba
{
    /// <summary>
    /// Current address, read from the context's navigation manager on every use.
    /// </summary>
    string Uri => Services.GetRequiredService<NavigationManager>().Uri;

    static BoletoSeleccionado Boleto(int asiento, string pasajero) =>
        new() { nAsiento = asiento, nDescuento = 9, cDescuento = "Adulto", nPrecio = 250, cPasajero = pasajero };

    [Fact]
    public void Corridas_lista_las_del_dia_con_asientos_libres_y_al_elegir_aparta_la_sesion()
    {
        var primera = Elegir();
        // Another browser's buyer, with a selection of its own.
        var otro = Services.CreateScope().ServiceProvider.GetRequiredService<CorridaSelecionada>();
        // Seat 5 held for another buyer on a stretch inside the route leaves the first run with
        // one free seat fewer: 43, against 44 for the other six runs.
        Apartar(primera, 5);
        Sel.NodoOrigenSeleccionado = 1;
        Sel.NodoDestinoSeleccionado = 39;
        Sel.FechaSeleccionada = DateTime.Today.AddDays(1);
        var cut = Pagina<Corridas>();
        cut.WaitForAssertion(() => Assert.Equal(7, cut.FindAll("div.corrida").Count));
        var filas = cut.FindAll("div.corrida").Select(f => string.Join("|", f.Children.Select(c => c.TextContent))).ToList();
        Assert.Equal("06:00|Cordoba - Xalapa|$250.00|43 libres", filas[0]);
        Assert.All(filas.Skip(1), f => Assert.EndsWith("|44 libres", f));

        // Choosing the first row must hold the session time under this buyer's key and set only
        // this circuit's selection.
        cut.FindAll("div.corrida")[0].Click();
        Esperar(() => Uri.EndsWith("/Asientos"));
        Assert.Equal(primera.nCveCor, Sel.EventoSeleccionado.nCveCor);
        Assert.Null(otro.EventoSeleccionado);
        Assert.Null(otro.Compra);
        lock (Estado) Assert.True(Estado.Tiempos.ContainsKey(Llave));
    }

    [Theory]
    [InlineData("Servidores:Boletos")]
    [InlineData("Servidores:Ventas")]
    public void Corridas_sin_conexion_lo_dice(string servidor)
    {
        var vista = new CorridasViewModel();
        Assert.NotEmpty(vista.CargaCorridas(1, 39, DateTime.Today.AddDays(1)).Result);
        string antes = App._Config[servidor];
        // Points the server setting at a loopback port with no listener, so the next load fails to
        // connect.
        App._Config[servidor] = "http://127.0.0.1:" + Entorno.PuertoLibre();
        try
        {
            // The runs of the earlier search do not come back, nor runs with no seats counted.
            Assert.Null(vista.CargaCorridas(1, 39, DateTime.Today.AddDays(1)).Result);
            (Sel.NodoOrigenSeleccionado, Sel.NodoDestinoSeleccionado, Sel.FechaSeleccionada) = (1, 39, DateTime.Today.AddDays(1));
            var cut = Pagina<Corridas>();
            cut.WaitForAssertion(() => Assert.Contains("No hay conexión, Intente mas tarde", cut.Markup));
        }
        finally
        {
            // App._Config is static and shared by all tests, so the setting is put back even when
            // an assertion fails.
            App._Config[servidor] = antes;
        }
    }

    [Fact]
    public void Asientos_aparta_y_libera_en_el_servidor_y_marca_los_ocupados()
    {
        var corrida = Elegir();
        Apartar(corrida, 5);
        var cut = Pagina<Asientos>();
        AngleSharp.Dom.IElement Asiento(string n) => cut.FindAll("button").Single(b => b.TextContent.Trim() == n);
        string Imagen(string n) => Asiento(n).QuerySelector("img")!.GetAttribute("src");
        // Seat 5, held by another buyer, shows as taken once the seat map has loaded.
        cut.WaitForAssertion(() => Assert.Equal("images/Ocupado.png", Imagen("05")));
        Assert.Equal("images/Disponible.png", Imagen("01"));

        // The buyer's own holds are not taken seats: picking a second seat keeps the first.
        int[] Mios() => Apartados(Llave).Select(a => a.Asiento).Order().ToArray();
        // Picking a seat opens the fare list, and clicking the row with the given fare chooses it.
        void Tomar(int n, string tarifa)
        {
            Asiento($"0{n}").Click();
            cut.WaitForAssertion(() => Assert.Contains(tarifa, cut.FindAll("span.button_Tarifa").Select(e => e.TextContent)));
            cut.FindAll("div.row").Last(d => d.QuerySelector("span.button_Tarifa")?.TextContent == tarifa).Click();
        }
        foreach (var (n, tarifa) in new[] { (1, "Adulto"), (2, "Niño") })
        {
            Tomar(n, tarifa);
            Esperar(() => Mios().Contains(n));
            cut.WaitForAssertion(() => Assert.Equal("images/Seleccionado.png", Imagen($"0{n}")));
        }
        Assert.Equal([1, 2], Mios());

        // Another buyer takes seat 3 after the map was drawn: the pick is refused.
        Apartar(corrida, 3);
        Tomar(3, "Adulto");
        cut.WaitForAssertion(() => Assert.Equal("images/Ocupado.png", Imagen("03")));
        Assert.Equal(["Asiento Ocupado"], Avisos());

        // Clicking one's own chosen seat again frees its hold on the server and makes it
        // available, leaving seat 2 chosen.
        Asiento("01").Click();
        Esperar(() => Mios().SequenceEqual([2]));
        cut.WaitForAssertion(() => Assert.Equal("images/Disponible.png", Imagen("01")));
        Assert.Equal("images/Seleccionado.png", Imagen("02"));
    }

    [Fact]
    public async Task Asientos_cobra_la_tarifa_anticipada_solo_en_su_busqueda()
    {
        // Loading runs three days ahead is a separate search; the ticket added for tomorrow's run
        // must keep the fare 9 it was given.
        await new CorridasViewModel().CargaCorridas(1, 39, DateTime.Today.AddDays(3));
        Elegir();
        await new AsientosViewModel().InsertaAsientos([], Sel, 1, 9);
        Assert.Equal(9, Sel.Compra.Boletos.Single().nDescuento);
    }

    [Fact]
    public async Task Asientos_no_toma_el_que_el_servidor_no_aparta()
    {
        var corrida = Elegir();
        // Seat 3 is held for another buyer on the full 1 to 39 route, so the server refuses it and
        // no ticket is added.
        Apartar(corrida, 3, Otra, 1, 39);
        Assert.Empty(await new AsientosViewModel().InsertaAsientos([], Sel, 3, 9));
        Assert.Empty(Sel.Compra.Boletos);
    }

    /// <summary>
    /// The rows cover an empty second name, an empty email, emails that differ, an address without
    /// a dotted domain, and a valid case.
    /// </summary>
    [Theory]
    [InlineData("", "ana@correo.mx", "ana@correo.mx", "Alguno de los asientos no tiene nombre")]
    [InlineData("Luis", "", "", "Escriba algun Correo")]
    [InlineData("Luis", "ana@correo.mx", "otro@correo.mx", "Los Correos no Coinciden Revise por favor")]
    [InlineData("Luis", "ana@correo", "ana@correo", "Verifique el Correo")]
    [InlineData("Luis", "ana@correo.mx", "ana@correo.mx", null)]
    public void Pasajeros_revisa_nombres_y_correos(string segundo, string correo, string confirma, string? aviso)
    {
        Elegir();
        Sel.Compra.Boletos.AddRange([Boleto(1, ""), Boleto(2, "")]);
        var cut = Pagina<Pasajeros>();
        cut.FindAll("input[placeholder='Nombre del Pasajero']")[0].Change("Ana");
        cut.FindAll("input[placeholder='Nombre del Pasajero']")[1].Change(segundo);
        foreach (var (campo, valor) in new[] { ("#Email1", correo), ("#Email2", confirma) })
        {
            // Fires both input and change so the value reaches the page whichever event it binds.
            cut.Find(campo).Input(valor);
            cut.Find(campo).Change(valor);
        }
        cut.FindAll("button").Single(b => b.TextContent == "Continuar").Click();
        if (aviso == null)
        {
            Assert.Empty(Avisos());
            Assert.EndsWith("/ConfirmaPasajeros", Uri);
            Assert.Equal(["ANA", "LUIS"], Sel.Compra.Boletos.Select(b => b.cPasajero));
        }
        else
        {
            Assert.Equal([aviso], Avisos());
            // On failure, exactly one notice is shown and the address stays at the start page.
            Assert.Equal("http://localhost/", Uri);
        }
    }

    [Fact]
    public void Pasajeros_revisa_el_correo_guardado()
    {
        Elegir();
        Sel.Compra.Boletos.Add(Boleto(1, "Ana"));
        // An email already saved on the purchase is checked even when nothing is typed.
        Sel.Compra.Email = "ana@correo";
        var cut = Pagina<Pasajeros>();
        cut.FindAll("button").Single(b => b.TextContent == "Continuar").Click();
        Assert.Equal(["Verifique el Correo"], Avisos());
    }

    [Fact]
    public void Pasajeros_al_acabar_el_tiempo_libera_los_asientos_y_vuelve_al_inicio()
    {
        var corrida = Elegir();
        Sel.Compra.Boletos.Add(Boleto(1, "Ana"));
        // This buyer's own hold on seat 1 across the whole route must be released when the time
        // runs out.
        Apartar(corrida, 1, Llave, 1, 39);
        int modales = Modales.Count;
        // A three-second sale timer makes the timeout happen within the wait below; Prueba resets
        // it to five minutes for the next test.
        App.Timer_Venta = TimeOnly.Parse("00:00:03");
        var navegacion = Services.GetRequiredService<BunitNavigationManager>();
        navegacion.NavigateTo("/Pasajeros");
        Render<Main>();
        // The new MainPage makes the browser load the start page afresh, which draws a new key.
        Esperar(() => Modales.Count > modales && Modales[^1] is MainPage && Apartados(Llave).Count == 0 && Uri == "http://localhost/", 15);
        Assert.True(navegacion.History.First().Options.ForceLoad);
        Assert.Equal(["Se Terminó el tiempo para realizar su compra, intente de nuevo"], Avisos());
    }
}
