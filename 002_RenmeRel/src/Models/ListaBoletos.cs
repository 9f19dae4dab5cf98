/*
 * Summary row with integer nCanBol, text cDescuento and decimal nTotBol.
 */
namespace RenmeRel.Models;

public class ListaBoletos
{
    public int nCanBol { get; set; }
    public string cDescuento { get; set; }
    public decimal nTotBol { get; set; }
}
