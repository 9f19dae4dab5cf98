/*
 * Holds integer nCveVde, text cCveVde and integer nTipBol.
 */
namespace RenmeRel.Models;

public class UltimoFolioMySQl
{
    public int nCveVde { get; set; }
    public string cCveVde { get; set; }
    public int nTipBol { get; set; }
}
