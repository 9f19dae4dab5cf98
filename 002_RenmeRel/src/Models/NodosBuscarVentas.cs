/*
 * Route segment lookup row; Listas.GetNodosBuscar shows how its dot-separated node strings are
 * filled.
 */
namespace RenmeRel.Models;

public class NodosBuscarVentas
{
    public int nNodOri { get; set; }

    public int nNodDes { get; set; }

    public int nRuta { get; set; }

    public string NodosOrigen { get; set; }

    public string NodosDestino { get; set; }

    public string PuntosAntes { get; set; }

    public string PuntosDespues { get; set; }
}
