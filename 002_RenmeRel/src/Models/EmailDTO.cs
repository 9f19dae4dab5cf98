/*
 * Mail message fields, each starting as an empty string rather than null.
 */
namespace RenmeRel.Models;

public class EmailDTO
{
    public string Para { get; set; } = string.Empty;
    public string Asunto { get; set; } = string.Empty;
    public string Contenido { get; set; } = string.Empty;
}
