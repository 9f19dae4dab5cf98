/*
 * Cancels holds on the sales server for one selected run, identified by selCorrida.KeyRandom. Each
 * method first logs in with the ticket-office account from configuration and takes the bearer
 * token from the login reply. It then sends authenticated calls under the same base address.
 * EliminaReserva lists the seats held under the key and deletes each reservation.
 * EliminaReservaTime deletes the timed hold stored at the key. A failed login or lookup ends the
 * method quietly, without deleting anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RenmeRel.Models;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;

namespace RenmeRel.Services
{
    public class EliminaReservaciones
    {
        public async Task EliminaReserva(CorridaSelecionada selCorrida)
        {
            
            var login = new
            {
                Username = App._Config["Cuentas:Taquilla:Usuario"],
                Password = App._Config["Cuentas:Taquilla:Clave"]
                
            };

            // "Servidores:Ventas" must be an absolute address, or the Uri constructor throws
            // before any request is sent.
            Uri apiEndpoint = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/user/login");
            var jsonContent = JsonConvert.SerializeObject(login);
            var stringContent = new StringContent(jsonContent, System.Text.Encoding.UTF8, "application/json");
            using HttpClient httpClient = new HttpClient();
            HttpResponseMessage response = await httpClient.PostAsync(apiEndpoint, stringContent);

            // Any non-success login status skips all deletion and returns normally.
            if (response.IsSuccessStatusCode)
            {
                var respuesta = await response.Content.ReadAsStringAsync();

                User reg = JsonConvert.DeserializeObject<User>(respuesta);

                // The token is reused as the Bearer header on every later request in this call.
                string tkn = reg.token;

                using var httpClient1 = new HttpClient();
                httpClient1.BaseAddress = new Uri(App._Config["Servidores:Ventas"]);
                httpClient1.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tkn);


                // This relative path has no leading slash, so it is resolved against BaseAddress
                // set just above.
                string filterinsert = "EndPointVentasTaquilla/api/AsientosEnLinea/" + selCorrida.KeyRandom.ToString();
                HttpResponseMessage responseinsert2 = await httpClient1.GetAsync(filterinsert);
                

                // Only an exact 200 lets deletion proceed; any other status, including other 2xx
                // codes, leaves the reservations in place.
                if (responseinsert2.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    //ELIMINO RESERVACIONES
                    var respons = await responseinsert2.Content.ReadAsStringAsync();

                    List<AsientosOcupados> regs = JsonConvert.DeserializeObject<List<AsientosOcupados>>(respons);

                    // An empty seat list leaves nothing to delete.
                    if (regs.Count > 0)
                    {
                        foreach (AsientosOcupados re in regs)
                        {
                            using var httpClient3 = new HttpClient();
                            httpClient3.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tkn);

                            // For example, a seat record with Corrida 5 and Asiento 12 under
                            // KeyRandom 123 gives a DELETE to .../api/TbReservaciones/5/12/123.
                            string deleteUri = App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/TbReservaciones/" + re.Corrida.ToString() + "/" + re.Asiento.ToString() + "/" + selCorrida.KeyRandom.ToString();

                            // The delete result is not checked, so a non-success reply on one seat
                            // still lets the loop go on to the next seat.
                            await httpClient3.DeleteAsync(deleteUri);

                        }

                    }

                }
            }
        }

        public async Task EliminaReservaTime(CorridaSelecionada selCorrida)
        {
            
            var login = new
            {
                Username = App._Config["Cuentas:Taquilla:Usuario"],
                Password = App._Config["Cuentas:Taquilla:Clave"]
                
            };

            Uri apiEndpoint = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/user/login");
            var jsonContent = JsonConvert.SerializeObject(login);
            var stringContent = new StringContent(jsonContent, System.Text.Encoding.UTF8, "application/json");
            using HttpClient httpClient = new HttpClient();
            HttpResponseMessage response = await httpClient.PostAsync(apiEndpoint, stringContent);

            if (response.IsSuccessStatusCode)
            {
                var respuesta =await response.Content.ReadAsStringAsync();


                User reg = JsonConvert.DeserializeObject<User>(respuesta);

                string tkn = reg.token;

                using var httpClient1 = new HttpClient();
                httpClient1.BaseAddress = new Uri(App._Config["Servidores:Ventas"]);
                httpClient1.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tkn);


                // The same path serves both to check that the hold exists and, below, to delete
                // it.
                string filterinsert = "EndPointVentasTaquilla/api/tbReservaTime/" + selCorrida.KeyRandom.ToString();
                HttpResponseMessage responseinsert2 = await httpClient1.GetAsync(filterinsert);


                if (responseinsert2.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    //ELIMINO RESERVACIONES
                    await httpClient1.DeleteAsync(filterinsert);
                }
            }


        }

    }
}
