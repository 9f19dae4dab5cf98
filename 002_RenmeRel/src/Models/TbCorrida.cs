/*
 * Flat run record with settable keys, an event time, origin and destination codes and names, five
 * decimal amounts, a route number, two integer nNoTra values and a seat count nAsientos.
 */
namespace RenmeRel.Models;

public class tbCorrida
{
    public string cCveCor { get; set; }
    public DateTime dHorEvn { get; set; }
    public int nCveCor { get; set; }
    public int nSenEvn { get; set; }
    public int nCveNod { get; set; }
    public string cNomNod { get; set; }
    public int nNodDes { get; set; }
    public string cNomDes { get; set; }
    public decimal nPreBol { get; set; }
    public decimal nPromo { get; set; }
    public decimal nNino { get; set; }
    public decimal nInapam { get; set; }
    public int nRuta { get; set; }
    public int nNoTraOri { get; set; }
    public int nNoTraDes { get; set; }
    public decimal Anticipado { get; set; }
    public int nAsientos { get; set; }

}
