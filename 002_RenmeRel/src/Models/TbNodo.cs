/*
 * Node entry pairing a code nCveNod with its name cNomNod.
 */
namespace RenmeRel.Models;

public class tbNodo
{
    public int nCveNod { get; set; }
    public string cNomNod { get; set; }
}
