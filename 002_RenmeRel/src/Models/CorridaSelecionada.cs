namespace RenmeRel.Models;

public class CorridaSelecionada
{
    private static tbCorrida eventoSeleccionado;
    private static decimal precioAdulto;
    private static decimal precioInapam;
    private static decimal precioNino;
    private static DatosCompra compra;
    private static int keyRandom;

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
