/*
 * Form model whose integer Numero is checked by data-annotation attributes with Spanish messages.
 */
using System.ComponentModel.DataAnnotations;

namespace RenmeRel.Models;

public class ValidaFormulario
{
    [Required(ErrorMessage = "El Campo es Obligatorio")]
    [RegularExpression("^[0-9]+$", ErrorMessage = "Por favor, ingrese solo números.")]
    public int Numero { get; set; } // Número
}
