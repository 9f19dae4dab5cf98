/*
 * Holds one selection: the chosen tbCorrida, origin and destination node codes, a date, three
 * decimal prices, the DatosCompra being built and an integer KeyRandom.
 */
namespace RenmeRel.Models;

public class CorridaSelecionada
{
    /// <summary>
    /// Each backing field is read and written only through its matching property, which adds no
    /// checks, so reference fields such as this one and compra stay null until assigned.
    /// </summary>
    private tbCorrida eventoSeleccionado;
    private decimal precioAdulto;
    private decimal precioInapam;
    private decimal precioNino;
    private DatosCompra compra;
    private int keyRandom;

    public tbCorrida EventoSeleccionado
    {
        get { return eventoSeleccionado; }
        set {  eventoSeleccionado = value; }
    }

    public int NodoOrigenSeleccionado { get; set; }

    public int NodoDestinoSeleccionado { get; set; }

    public DateTime FechaSeleccionada { get; set; }

    public decimal PrecioAdulto
    {
        get { return precioAdulto; }
        set { precioAdulto = value; }
    }

    public decimal PrecioInapam
    {
        get { return precioInapam; }
        set { precioInapam = value; }
    }

    public decimal PrecioNino
    {
        get { return precioNino; }
        set { precioNino = value; }
    }

    public DatosCompra Compra 
    {
        get { return compra; }
        set { compra = value; }
    }

    public int KeyRandom
    {
        get { return keyRandom; }
        set { keyRandom = value; }
    }
}
