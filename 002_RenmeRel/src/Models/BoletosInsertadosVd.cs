/*
 * Three integer keys per inserted entry: nCveVde, nCveCorr and nNumAsi.
 */
namespace RenmeRel.Models;

public class BoletosInsertadosVd
{
    public int nCveVde { get; set; }
    public int nCveCorr { get; set; }
    public int nNumAsi { get; set; }
}
