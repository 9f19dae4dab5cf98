using System.Text.RegularExpressions;
using RenmeRel.Models;

namespace RenmeRel.ViewModels
{
    public class PasajerosViewModel
    {
        /// <summary>
        /// True when some ticket has no passenger name.
        /// </summary>
        public bool ValidaPasaje(CorridaSelecionada selCorrida)
        {
            return selCorrida.Compra.Boletos.Any(b => string.IsNullOrWhiteSpace(b.cPasajero));
        }

        /// <summary>
        /// True when a delivery e-mail has been entered.
        /// </summary>
        public bool ValidaCorreo(CorridaSelecionada selCorrida)
        {
            return !string.IsNullOrWhiteSpace(selCorrida.Compra.Email);
        }

        /// <summary>
        /// True when the confirmation matches the delivery address.
        /// </summary>
        public bool ValidaCorAlt(CorridaSelecionada selCorrida, string cCorreoAlt)
        {
            return selCorrida.Compra.Email == cCorreoAlt;
        }

        public bool ValidaFormatoEmail(string cCorreo)
        {
            return cCorreo != null && Regex.IsMatch(cCorreo, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
