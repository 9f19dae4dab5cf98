/*
 * Reservation row of integer keys: run, origin and destination nodes, seat, route, nSenEvn and
 * nCveBol.
 */
namespace RenmeRel.Models;

public class tbReservaciones
{
    public int nCveCorr { get; set; }
    public int nNodOri { get; set; }
    public int nNodDes { get; set; }
    public int nNumAsi { get; set; }
    public int nCveRut { get; set; }
    public int nSenEvn { get; set; }
    public int nCveBol { get; set; }
}
