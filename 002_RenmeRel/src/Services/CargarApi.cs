/*
 * Downloads the list of runs with their prices as JSON from the ticket server set under
 * Servidores:Boletos and deserializes it into tbCorrida items. The node pair picks which JSON file
 * is fetched.
 */
using RenmeRel.Models;
using Newtonsoft.Json;

namespace RenmeRel.Services
{
    public class CargarApi
    {
        private static string corrida_json;
        public static string cMensaje = string.Empty;
        public static async Task<List<tbCorrida>> CargaCorridas(int nNodOri, int nNodDes)
        {
            // If either the origin or the destination is 117, 118 or 119, the alternate price file
            // is used; every other pair gets the standard file.
            if (nNodOri == 119|| nNodDes == 119 || nNodOri == 118 || nNodDes == 118 || nNodOri == 117 || nNodDes == 117)
            {
                corrida_json = App._Config["Servidores:Boletos"] + "/json/CorridasPreciosApv_Android.json";
            }
            else
            {
                corrida_json = App._Config["Servidores:Boletos"] + "/json/CorridasPrecios_Android.json";
            }

            try
            {
                using (var client = new HttpClient())
                {
                    string json = await client.GetStringAsync(corrida_json);
                    return JsonConvert.DeserializeObject<List<tbCorrida>>(json);
                }
            }
            catch (Exception)
            {
                // Any failure, whether network or parsing, returns null instead of an empty list,
                // so callers must check for null.
                return null;
            }
        }
    }
}
