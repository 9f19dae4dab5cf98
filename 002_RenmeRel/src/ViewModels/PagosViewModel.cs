/*
 * Runs the card payment and everything that follows it for the purchase held in
 * CorridaSelecionada. After the charge, it fetches the last folio from the tickets server, numbers
 * and posts each ticket, and posts the payment record. It then writes the PDF and sends the mail.
 * Any failure after the charge still returns true, because the money is already taken, with the
 * exception message left in cMensa for the page to show.
 */
using RenmeRel.Models;
using RenmeRel.Services;
using Conecta.Net;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Text;

namespace RenmeRel.ViewModels
{
    public class PagosViewModel
    {
        /// <summary>
        /// Message for the caller; cleared at the start of each call.
        /// </summary>
        public string cMensa = "";

        /// <summary>
        /// Charges the purchase to the card; when paid, records each ticket and the payment on the
        /// tickets server, writes the ticket PDF and mails it. False with cMensa when not paid; true
        /// when paid, with cMensa telling what failed after the charge, if anything.
        /// </summary>
        public async Task<bool> EjecutaPagar(CorridaSelecionada selCorrida, IConfiguration _config)
        {
            DatosCompra compra = selCorrida.Compra;
            tbCorrida corrida = selCorrida.EventoSeleccionado;
            decimal total = compra.GetTotalCompra();
            string cViaje = corrida.cNomNod + " - " + corrida.cNomDes;
            // Set just after the charge succeeds, so the catch block can tell a failure before
            // charging from one after it.
            bool pagado = false;
            cMensa = "";
            try
            {
                ClienteConecta conecta = new ClienteConecta(_config["Conekta:ApiKey"]);
                Cargo cargo = await conecta.CrearCargoAsync(total, compra.Tarjeta, compra.NombreCliente, compra.cMes, compra.cAnio, compra.cCvc, compra.Email, "Boletos " + cViaje);
                if (cargo.Estado != "paid")
                {
                    cMensa = cargo.Mensaje;
                    return false;
                }
                pagado = true;
                compra.Id_Orden = cargo.Id;
                compra.FechaHora = DateTime.Now;

                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(_config["Servidores:Boletos"]);
                string respFolio = await client.GetStringAsync("api_ventasap/ultimofolio/");
                UltimoFolioMySQl ultimo = JsonConvert.DeserializeObject<UltimoFolioMySQl>(respFolio);
                // Folios continue from the server's last one: with 120 as the last and two
                // tickets, they get 121 and 122, named as nTipBol, a dash and the folio, for
                // example 1-121.
                int nFolio = ultimo.nCveVde;

                foreach (BoletoSeleccionado boleto in compra.Boletos)
                {
                    nFolio++;
                    boleto.nBoleto = nFolio;
                    boleto.cBoleto = ultimo.nTipBol + "-" + nFolio;
                    tbVentasDetalleMySQL venta = new tbVentasDetalleMySQL
                    {
                        nCveVde = nFolio,
                        nCveCorr = corrida.nCveCor,
                        nCveCor = corrida.nCveCor,
                        cCveCor = corrida.cCveCor,
                        nCveDes = boleto.nDescuento,
                        nTotBol = boleto.nPrecio,
                        nNodOri = corrida.nCveNod,
                        nNodDes = corrida.nNodDes,
                        nNumAsi = boleto.nAsiento,
                        dtFecSal = corrida.dHorEvn,
                        dtFecRol = corrida.dHorEvn.Date,
                        nSenEvn = corrida.nSenEvn,
                        nEdoBol = 1,
                        nTipBol = (byte)ultimo.nTipBol,
                        cCveVde = boleto.cBoleto,
                        cNomPas = boleto.cPasajero,
                        nCveBol = selCorrida.KeyRandom,
                        order_id = cargo.Id
                    };
                    var respVenta = await client.PostAsync("api_ventasap/ventasdetalle/", new StringContent(JsonConvert.SerializeObject(venta), Encoding.UTF8, "application/json"));
                    // A failed post throws here, so the remaining tickets and the payment record
                    // are skipped and the catch returns true with the message.
                    respVenta.EnsureSuccessStatusCode();
                }

                // A missing card number becomes empty; only the last four digits are stored, and a
                // number of four or fewer digits is kept whole.
                string cTarjeta = compra.Tarjeta ?? "";
                // Total is written with the invariant culture, so 250 becomes 250.00 whatever the
                // current culture; the date is the purchase time set after the charge.
                InsertaMYSQL pago = new InsertaMYSQL
                {
                    id = cargo.Id,
                    total = total.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
                    date_created = compra.FechaHora.ToString("yyyy-MM-dd HH:mm:ss"),
                    description = "Boletos " + cViaje,
                    name = compra.NombreCliente,
                    number_card = cTarjeta.Length > 4 ? cTarjeta.Substring(cTarjeta.Length - 4) : cTarjeta,
                    email = compra.Email,
                    order_id = cargo.Id,
                    edo_pdf = "1"
                };
                var respPago = await client.PostAsync("api_ventasap/pagos/", new StringContent(JsonConvert.SerializeObject(pago), Encoding.UTF8, "application/json"));
                respPago.EnsureSuccessStatusCode();

                // The PDF is written before the mail, which lists every ticket with its seat,
                // fare, passenger, folio and price.
                await new CreaPDF().CreatePDF(selCorrida, compra.Boletos);

                // Prices use the current culture's currency format.
                string cBoletos = string.Join("", compra.Boletos.Select(b => "<li>Asiento " + b.nAsiento + ", " + b.cDescuento + ", " + b.cPasajero + ", folio " + b.cBoleto + ", " + b.nPrecio.ToString("C") + "</li>"));
                new EmailService(_config).SendEmail(new EmailDTO
                {
                    Para = compra.Email,
                    Asunto = "Boletos de su viaje " + cViaje,
                    Contenido = "<p>Gracias por su compra.</p><p>Viaje " + cViaje + ", salida " + corrida.dHorEvn.ToString("dd/MM/yyyy HH:mm") +
                        ".</p><ul>" + cBoletos + "</ul><p>Sus boletos van en el PDF adjunto.</p>"
                });
                return true;
            }
            catch (Exception ex)
            {
                cMensa = ex.Message;
                // Returns false only when the exception came before the charge was confirmed.
                return pagado;
            }
        }
    }
}
