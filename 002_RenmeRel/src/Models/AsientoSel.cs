/*
 * Carries a single seat number, nAsiento, with no checks on its range.
 */
namespace RenmeRel.Models;

public class AsientoSel
{
    public int nAsiento { get; set; }
}
