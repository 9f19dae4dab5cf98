/*
 * Flat settable record pairing a seat number with its Boleto, Corrida, Origen, Destino, FechaHora,
 * Tipo, Sentido and Equipo values; nothing is validated.
 */
namespace RenmeRel.Models;

public class AsientosOcupados()
{
    public string Boleto { get; set; }
    public int Corrida { get; set; }
    public int Origen { get; set; }
    public int Destino { get; set; }
    public int Asiento { get; set; }
    public DateTime FechaHora { get; set; }
    public string Tipo { get; set; }
    public int Sentido { get; set; }
    public int Equipo { get; set; }

}
