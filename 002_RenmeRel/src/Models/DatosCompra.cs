/*
 * Gathers a purchase: run, tickets, contact and card fields, with a total computed from the
 * tickets.
 */
namespace RenmeRel.Models;

public class DatosCompra
{
    public DateTime FechaHora { get; set; }
    public tbCorrida Corrida { get; set; }
    public List<BoletoSeleccionado> Boletos { get; set; } = new List<BoletoSeleccionado>();
    public string Email { get; set; }
    public string Telefono { get; set; }

    public decimal GetTotalCompra()
    {
        // Sums nPrecio over Boletos; an empty list gives 0, and prices 150 and 75 give 225.
        decimal total = Boletos.Sum(p => p.nPrecio);
        return total;
    }

    public string Id_Orden { get; set; }
    public string Tarjeta { get; set; }
    public string NombreCliente { get; set; }
    public string cCvc { get; set; }
    public string cMes { get; set; }
    public string cAnio { get; set; }
}
