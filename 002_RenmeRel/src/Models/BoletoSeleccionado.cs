/*
 * One chosen ticket; DatosCompra.GetTotalCompra sums only nPrecio, so nDescuento and cDescuento
 * never change that total.
 */
namespace RenmeRel.Models;

public class BoletoSeleccionado
{
    public int nAsiento { get; set; }
    public int nDescuento { get; set; }
    public string cDescuento { get; set; }
    public decimal nPrecio { get; set; }
    public string cPasajero { get; set; }
    public int nBoleto { get; set; }
    public string cBoleto { get; set; }
}
