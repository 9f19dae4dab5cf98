/*
 * Pairs a ticket key nCveBol with a timestamp dtHora.
 */
namespace RenmeRel.Models;

public class tbReservaTime
{
    public int nCveBol { get; set; }
    public DateTime dtHora { get; set; }
}
