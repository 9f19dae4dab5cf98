/*
 * Two casing helpers: each one capitalizes the first letter of every piece of a string and
 * lowercases the rest. ConvierteFecha splits on commas and rejoins with spaces. LetraMayuscula
 * splits on spaces and rejoins with spaces.
 */
using System;
using System.Linq;

namespace RenmeRel.Services
{
    public class ConvierteFechas
    {
        public string ConvierteFecha(string cFecSel)
        {

            // Example: "LUNES, 5 DE MARZO" splits into "LUNES" and " 5 DE MARZO". The second piece
            // starts with a space, so only its rest is lowercased, and the result is "Lunes  5 de
            // marzo" with two spaces.
            string[] palabras = cFecSel.Split(',');
            try
            {
                // An empty piece, such as one from a trailing comma, throws at palabras[i][0]. The
                // empty catch then ends the loop, so that piece and all later ones keep their
                // original casing.
                for (int i = 0; i < palabras.Length; i++)
                {
                    // Poner la primera letra en mayúscula y el resto en minúsculas
                    char primeraLetra = char.ToUpper(palabras[i][0]);
                    string resto = "";
                    if (palabras[i].Length > 1)
                    {
                        resto = palabras[i].Substring(1).ToLower();
                    }
                    palabras[i] = primeraLetra + resto;
                }
            }
            catch (Exception) { }
            
            return String.Join(" ", palabras);
        }
        
        public string LetraMayuscula(string cNombre)
        {
            // Example: "ana MARÍA" becomes "Ana María".
            string[] palabras = cNombre.Split(' ');
            try
            {
                for (int i = 0; i < palabras.Length; i++)
                {
                    // Empty pieces come from leading, trailing or repeated spaces. Skipping them
                    // avoids the index error, and Join puts the same spacing back.
                    if (palabras[i].Length == 0)
                    {
                        continue;
                    }
                    // Poner la primera letra en mayúscula y el resto en minúsculas
                    char primeraLetra = char.ToUpper(palabras[i][0]);
                    string resto = "";
                    if (palabras[i].Length > 1)
                    {
                        resto = palabras[i].Substring(1).ToLower();
                    }
                    palabras[i] = primeraLetra + resto;
                }
            }
            catch (Exception) { }

            return String.Join(" ", palabras);
        }
    }
}
