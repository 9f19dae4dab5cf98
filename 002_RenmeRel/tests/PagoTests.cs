/*
 * Tests of the ticket PDF writer and of the card payment page. PDFs are read back with PdfPig from
 * the local application data folder, under the name left in App.Namepdf. Pagar fills a purchase of
 * seats 1 and 2, holds them through Apartar, renders the payment page and presses Pagar. Charges
 * are declined unless ClienteConecta.AprobarCargos(true) is set, and tests that set it reset it in
 * finally. Results are checked against the server's Estado, the .eml files in Entorno.Correo and
 * the modal stack.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Bunit;
using Conecta.Net;
using MimeKit;
using RenmeRel.Models;
using RenmeRel.Pages;
using RenmeRel.Services;
using UglyToad.PdfPig;

namespace RenmeRel.Tests;

public class PagoTests : Prueba
{
    static readonly string Datos = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

    /// <summary>
    /// Joins the words of every page with single spaces, so a phrase matches only when the PDF
    /// keeps its words in that order.
    /// </summary>
    static string Texto(string archivo)
    {
        using var pdf = PdfDocument.Open(archivo);
        return string.Join(" ", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
    }

    [Fact]
    public async Task CreaPDF_escribe_cada_boleto_con_sus_datos()
    {
        var corrida = Elegir();
        List<BoletoSeleccionado> boletos =
        [
            new() { nAsiento = 3, cDescuento = "Adulto", nPrecio = 250, cPasajero = "ANA LOPEZ", cBoleto = "1-5976" },
            new() { nAsiento = 4, cDescuento = "Niño", nPrecio = 125, cPasajero = "LUIS PEREZ", cBoleto = "1-5977" }
        ];
        // Left empty so that CreatePDF chooses the name; the file is then looked up under whatever
        // App.Namepdf holds.
        App.Namepdf = "";
        await new CreaPDF().CreatePDF(Sel, boletos);

        string texto = Texto(Path.Combine(Datos, App.Namepdf));
        // One ticket a page.
        using (var pdf = PdfDocument.Open(Path.Combine(Datos, App.Namepdf)))
            Assert.Equal(boletos.Select(b => $"Asiento No. {b.nAsiento}"), pdf.GetPages().Select(p =>
                string.Join("|", Regex.Matches(string.Join(" ", p.GetWords().Select(w => w.Text)), @"Asiento No\. \d+").Select(m => m.Value))));
        // Prices use the current culture's currency format, so the test and the writer must share
        // a culture.
        foreach (var b in boletos)
            foreach (string dato in new[] { $"Asiento No. {b.nAsiento}", b.cPasajero, $"PRECIO: {b.nPrecio:C}", $"Folio: {b.cBoleto}", b.cDescuento })
                Assert.Contains(dato, texto);
        // The route places, date and time appear once per ticket, so with two tickets each must
        // occur exactly twice.
        var dia = corrida.dHorEvn;
        string fecha = $"{CultureInfo.CurrentCulture.TextInfo.ToTitleCase(dia.ToString("dddd"))} {dia.Day} de {dia:MMMM} de {dia.Year}";
        foreach (string dato in new[] { "Cordoba, Ver.", "Xalapa, Ver.", fecha, $"{dia:HH:mm}Hrs." })
            Assert.Equal(2, Regex.Matches(texto, Regex.Escape(dato)).Count);
    }

    [Fact]
    public void CreaPDF_pagina_escribe_el_ejemplo()
    {
        // The sample is deleted first so the wait sees this click's file; an IOException while the
        // file is still being written counts as not ready.
        string archivo = Path.Combine(Datos, "BoletoTalvirioPlus.pdf");
        File.Delete(archivo);
        Render<CrearPDF>().Find("button").Click();
        Esperar(() =>
        {
            try { return Texto(archivo).Contains("Asiento No. 4"); }
            catch (IOException) { return false; }
        });
    }

    /// <summary>
    /// With llenar false the card fields stay empty, so only the page's own validation runs. Both
    /// seats are held under Llave, the key whose holds the sale must clear.
    /// </summary>
    IRenderedComponent<PagoConekta> Pagar(bool llenar)
    {
        var corrida = Elegir();
        Sel.Compra.Email = "ana@correo.mx";
        foreach (int asiento in new[] { 1, 2 })
        {
            Sel.Compra.Boletos.Add(new() { nAsiento = asiento, nDescuento = 9, cDescuento = "Adulto", nPrecio = 250, cPasajero = "ANA" + asiento });
            Apartar(corrida, asiento, Llave, 1, 39);
        }
        var cut = Pagina<PagoConekta>();
        if (llenar)
        {
            foreach (var (campo, valor) in new[] { ("#idTar", "4242424242424242"), ("input[type=text]", "ana lopez"),
                ("input[type=number]:not([id])", "2281234567"), ("#nMes", "12"), ("#nYear", "30"), ("#nCvc", "123") })
                cut.Find(campo).Change(valor);
        }
        cut.FindAll("button").Single(b => b.TextContent.Trim() == "Pagar").Click();
        return cut;
    }

    [Fact]
    public void Pago_con_datos_faltantes_avisa_y_no_cobra()
    {
        Pagar(false);
        Assert.Equal(["Falta algún valor o está incorrecto"], Avisos());
    }

    [Fact]
    public void Pago_declinado_muestra_el_motivo_y_no_registra_nada()
    {
        Pagar(true);
        Esperar(() => Avisos().Count > 0);
        Assert.Equal(["La tarjeta fue declinada por el banco emisor"], Avisos());
        // Locked because the server's handlers lock the same Estado instance.
        lock (Estado)
        {
            Assert.Empty(Estado.Ventas);
            Assert.Empty(Estado.Pagos);
            Assert.DoesNotContain(Estado.Asientos, a => a.Tipo == "Vendido");
        }
    }

    [Fact]
    public void Pago_aprobado_vende_escribe_el_pdf_lo_envia_y_lo_muestra()
    {
        // Approval is turned off again in finally, so later tests get declined charges.
        ClienteConecta.AprobarCargos(true);
        try
        {
            int folio;
            // The folio before paying: the sale must number its tickets from the next one, so 5975
            // gives 1-5976 and 1-5977.
            lock (Estado) folio = Estado.UltimoFolio;
            // Older mails are removed so that Single finds only this sale's message.
            foreach (string eml in Directory.GetFiles(Entorno.Correo, "*.eml")) File.Delete(eml);
            int modales = Modales.Count;
            // The hold would run out during the charge: it does not release the seats being paid.
            App.Timer_Venta = TimeOnly.Parse("00:00:03");
            Pagar(true);
            // The viewer is pushed as a new modal once the payment finishes.
            Esperar(() => Modales.Count > modales && Modales[^1] is VerPDF);

            Assert.Equal(["Pago Realizado Correctamente"], Avisos());
            Assert.Equal([$"1-{folio + 1}", $"1-{folio + 2}"], Sel.Compra.Boletos.Select(b => b.cBoleto));
            lock (Estado)
            {
                Assert.Equal([$"1-{folio + 1}", $"1-{folio + 2}"], Estado.Ventas.Select(v => v.cCveVde));
                // Ordered first, so the sales may be recorded in either order.
                Assert.Equal([1, 2], Estado.Asientos.Where(a => a.Tipo == "Vendido").Select(a => a.Asiento).Order());
                Assert.Empty(Apartados(Llave));
                // Only the card's last four digits are kept.
                Assert.Equal("4242", Estado.Pagos.Single().number_card);
            }
            string pdf = Path.Combine(Datos, App.Namepdf);
            Assert.Contains($"Folio: 1-{folio + 2}", Texto(pdf));
            var correo = MimeMessage.Load(Directory.GetFiles(Entorno.Correo, "*.eml").Single());
            Assert.Equal("ana@correo.mx", correo.To.Mailboxes.Single().Address);
            var adjunto = (MimePart)correo.Attachments.Single();
            Assert.Equal(App.Namepdf, adjunto.FileName);
            using var contenido = new MemoryStream();
            adjunto.Content.DecodeTo(contenido);
            // The attachment must match the file on disk byte for byte.
            Assert.Equal(File.ReadAllBytes(pdf), contenido.ToArray());
        }
        finally
        {
            ClienteConecta.AprobarCargos(false);
        }
    }

    [Fact]
    public void Pago_aprobado_sin_correo_lo_avisa_y_muestra_el_boleto()
    {
        ClienteConecta.AprobarCargos(true);
        string puerto = App._Config["Email:Port"];
        // A free port with no listener makes sending the mail fail while the charge still
        // succeeds. The second notice comes from that failure, and both sales are still recorded.
        App._Config["Email:Port"] = Entorno.PuertoLibre().ToString();
        try
        {
            int modales = Modales.Count;
            Pagar(true);
            Esperar(() => Modales.Count > modales && Modales[^1] is VerPDF);
            Assert.Equal("Pago Realizado Correctamente", Avisos()[0]);
            Assert.Equal(2, Avisos().Count);
            lock (Estado) Assert.Equal(2, Estado.Ventas.Count);
        }
        finally
        {
            App._Config["Email:Port"] = puerto;
            ClienteConecta.AprobarCargos(false);
        }
    }
}
