/*
 * Discount entry with a numeric key nCveDes and two text fields.
 */
namespace RenmeRel.Models;

public class Descuentos
{
    public int nCveDes { get; set; }
    public string cNomDes { get; set; }
    public string cTipDes { get; set; }
}
