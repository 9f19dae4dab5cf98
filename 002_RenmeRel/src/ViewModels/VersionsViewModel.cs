/*
 * Fetches the list of app versions from the ticket server's api_ventasap/versionesapp/ endpoint.
 * It returns only the entries whose TypeApp equals nTipo, newest ReleaseDate first.
 */
using RenmeRel.Models;
using Newtonsoft.Json;
using System.Linq;
using System;
using System.Net;

namespace RenmeRel.ViewModels
{
    public class VersionsViewModel
    {
        public async Task<List<tbVersionsApp>> CargaVersiones(int nTipo)
        {
            List<tbVersionsApp> Listversions = new List<tbVersionsApp>();
            List<tbVersionsApp> Lstversions = new List<tbVersionsApp>();
            try
            {
                using var httpClientVersions = new HttpClient();
                // The relative path is resolved against this base. If the configured address has
                // no trailing slash, its last segment is replaced rather than appended to.
                httpClientVersions.BaseAddress = new Uri(App._Config["Servidores:Boletos"]);
                var JsonUrlVersion = "api_ventasap/versionesapp/";
                using HttpResponseMessage respuesta = httpClientVersions.GetAsync(JsonUrlVersion).Result;
                
                // A non-OK status, or any exception (including FindAll on a null deserialization),
                // leaves the result as the empty list created above, so the method never returns
                // null.
                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    var infoDataJSON = await respuesta.Content.ReadAsStringAsync();
                    Lstversions = JsonConvert.DeserializeObject<List<tbVersionsApp>>(infoDataJSON);
                    Listversions = Lstversions.FindAll(a => a.TypeApp == nTipo).OrderByDescending(d=>d.ReleaseDate).ToList();
                }
            }
            catch (Exception ex)
            {

            }
            return Listversions;
        }
    }
}
