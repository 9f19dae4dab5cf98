/*
 * Flat sales-detail row with integer keys, a decimal nTotBol, seat and node codes, two dates,
 * several byte-sized flags, text codes and a passenger name cNomPas.
 */
namespace RenmeRel.Models;

public class tbVentasDetalle
{
    public int nCveVde { get; set; }
    public int nCveCorr { get; set; }
    public int nCveSrv { get; set; }
    public int nCveDes { get; set; }
    public decimal nTotBol { get; set; }
    public int nNodOri { get; set; }
    public int nNodDes { get; set; }
    public int nNumAsi { get; set; }
    public DateTime dtFecSal { get; set; }
    /// <summary>
    /// nEdoBol, nEmpUni, nTipBol, nEdoSrv and nSrvLoc are bytes, so they hold only values from 0 to
    /// 255.
    /// </summary>
    public byte nEdoBol { get; set; }
    public int nCveEmp { get; set; }
    public int nCveCor { get; set; }
    public String cCveUni { get; set; }
    public int nCveTur { get; set; }
    public string cCveTur { get; set; }
    public string cCveCor { get; set; }
    public string cCveVde { get; set; }
    public int nSenEvn { get; set; }
    public byte nEmpUni { get; set; }
    public byte nTipBol { get; set; }
    public byte nEdoSrv { get; set; }
    public byte nSrvLoc { get; set; }
    public string cNomPas { get; set; }
    public DateTime dtFecRol { get; set; }
}
