/*
 * Holds the seat-booking operations for a selected trip: a fixed list of fare types, a query for
 * seats already taken, and reserve and release calls against the sales server. Every server call
 * first posts the configured seat-account credentials to the login endpoint and reads a bearer
 * token from the reply. It then sends the real request with that token on a fresh HttpClient.
 * Results are written back into the caller's CorridaSelecionada: Compra.Boletos is edited in
 * place, and TotalCompra is recomputed from it after each change. Reservations are keyed by
 * selCorrida.KeyRandom, so insert, query and release within one session must all use the same
 * value.
 */
using RenmeRel.Models;
using Newtonsoft.Json;
using static System.Net.WebRequestMethods;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;

namespace RenmeRel.ViewModels
{
    public class AsientosViewModel
    {
        /// <summary>
        /// Shared across calls on this instance and returned directly, so callers hold the same
        /// list object.
        /// </summary>
        public List<Descuentos> ListDesc = new List<Descuentos>();
        public decimal totalCompra = 0;
        /// <summary>
        /// Property over the public field totalCompra; both read and write the same value.
        /// </summary>
        public decimal TotalCompra { get => totalCompra; set => totalCompra = value; }

        /// <summary>
        /// Appends the three fare types to ListDesc and returns that same list, so calling it twice
        /// on one instance yields six entries. The keys 9, 3 and 2 are the only nCveDes values
        /// InsertaAsientos acts on.
        /// </summary>
        public List<Descuentos> CargaDescuentos()
        {
            try
            {

                ListDesc.Add(new Descuentos
                {
                    nCveDes = 9,
                    cNomDes = "Adulto",
                    cTipDes = "Mayor a 12 años"
                });

                ListDesc.Add(new Descuentos
                {
                    nCveDes = 3,
                    cNomDes = "Niño",
                    cTipDes = "De 0 a 12 años"
                });

                ListDesc.Add(new Descuentos
                {
                    nCveDes = 2,
                    cNomDes = "INAPAM",
                    cTipDes = "Mayor a de 60 años o \ncon credencial vigente"
                });
                
            }
            catch (Exception)
            {
                
            }

            return ListDesc;
        }

        
        /// <summary>
        /// Returns the seats already taken on the selected run by other sessions, sorted by seat
        /// number. There are three distinct outcomes. The result is null when the seat query
        /// returns anything but 200 or an exception is caught, and an empty list when login is
        /// refused. Otherwise it is the filtered, sorted list.
        /// </summary>
        public async Task<List<AsientosOcupados>> ListaVendidos(Models.CorridaSelecionada selCorrida)
        {
            string cNodDes = string.Empty;
            string cNodOri = string.Empty;
            string cPunAnt = string.Empty;
            string cPunDes = string.Empty;
           
            List<Models.AsientosOcupados> listaOcu = new List<Models.AsientosOcupados>();
            List<Models.AsientosOcupados> listaOcuOrd = new List<Models.AsientosOcupados>();

            // Only routes 2, 3 and 91 are looked up; any other route or direction leaves the four
            // strings empty, and they are sent as empty path segments. A matching row must exist
            // for the node pair, otherwise ls[0] throws before the try block is reached and the
            // returned task faults.
            List<NodosBuscarVentas> lstNodB = Listas.GetNodosBuscar();

            // Direction 1 searches the table with origin and destination exactly as selected.
            if (selCorrida.Compra.Corrida.nSenEvn == 1)
            {
                if (selCorrida.Compra.Corrida.nRuta == 2)
                {
                    var ls = lstNodB.FindAll(o => o.nNodOri == selCorrida.Compra.Corrida.nCveNod && o.nNodDes == selCorrida.Compra.Corrida.nNodDes && o.nRuta == 2);
                    cNodOri = ls[0].NodosOrigen;
                    cNodDes = ls[0].NodosDestino;
                    cPunAnt = ls[0].PuntosAntes;
                    cPunDes = ls[0].PuntosDespues;
                }
                else if (selCorrida.Compra.Corrida.nRuta == 3)
                {
                    var ls = lstNodB.FindAll(o => o.nNodOri == selCorrida.Compra.Corrida.nCveNod && o.nNodDes == selCorrida.Compra.Corrida.nNodDes && o.nRuta == 3);
                    cNodOri = ls[0].NodosOrigen;
                    cNodDes = ls[0].NodosDestino;
                    cPunAnt = ls[0].PuntosAntes;
                    cPunDes = ls[0].PuntosDespues;
                }
                else if (selCorrida.Compra.Corrida.nRuta == 91)
                {
                    var ls = lstNodB.FindAll(o => o.nNodOri == selCorrida.Compra.Corrida.nCveNod && o.nNodDes == selCorrida.Compra.Corrida.nNodDes && o.nRuta == 91);
                    cNodOri = ls[0].NodosOrigen;
                    cNodDes = ls[0].NodosDestino;
                    cPunAnt = ls[0].PuntosAntes;
                    cPunDes = ls[0].PuntosDespues;
                }
            }
            else if (selCorrida.Compra.Corrida.nSenEvn == 2)
            {
                // Direction 2 looks up the reversed pair, then swaps origin with destination and
                // before-points with after-points. Example: a trip from node 5 to node 8 in
                // direction 2 matches the row stored as 8→5 and takes that row's destination nodes
                // as its origin.
                if (selCorrida.Compra.Corrida.nRuta == 2)
                {
                    var ls = lstNodB.FindAll(o => o.nNodOri == selCorrida.Compra.Corrida.nNodDes && o.nNodDes == selCorrida.Compra.Corrida.nCveNod && o.nRuta == 2);
                    cNodOri = ls[0].NodosDestino;
                    cNodDes = ls[0].NodosOrigen;
                    cPunAnt = ls[0].PuntosDespues;
                    cPunDes = ls[0].PuntosAntes;
                }
                else if (selCorrida.Compra.Corrida.nRuta == 3)
                {
                    var ls = lstNodB.FindAll(o => o.nNodOri == selCorrida.Compra.Corrida.nNodDes && o.nNodDes == selCorrida.Compra.Corrida.nCveNod && o.nRuta == 3);
                    cNodOri = ls[0].NodosDestino;
                    cNodDes = ls[0].NodosOrigen;
                    cPunAnt = ls[0].PuntosDespues;
                    cPunDes = ls[0].PuntosAntes;
                }
                else if (selCorrida.Compra.Corrida.nRuta == 91)
                {
                    var ls = lstNodB.FindAll(o => o.nNodOri == selCorrida.Compra.Corrida.nNodDes && o.nNodDes == selCorrida.Compra.Corrida.nCveNod && o.nRuta == 91);
                    cNodOri = ls[0].NodosDestino;
                    cNodDes = ls[0].NodosOrigen;
                    cPunAnt = ls[0].PuntosDespues;
                    cPunDes = ls[0].PuntosAntes;
                }
            }
            // Credentials and the server base address come from App._Config; the same login
            // sequence is repeated in every server method below.
            Login login = new Login(App._Config["Cuentas:Asientos:Usuario"], App._Config["Cuentas:Asientos:Clave"]);

            Uri uriLogin = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/user/login");

            string jsonLogin = JsonConvert.SerializeObject(login);
            StringContent contentL = new StringContent(jsonLogin, Encoding.UTF8, "application/json");

            try
            {
                using HttpClient client = new HttpClient();

                // A refused login skips the seat query entirely and leaves listaOcuOrd as the
                // empty list it was created with.
                HttpResponseMessage response = client.PostAsync(uriLogin, contentL).Result;
                if (response.IsSuccessStatusCode == true)
                {
                    string contentRes = response.Content.ReadAsStringAsync().Result;

                    Models.User result = JsonConvert.DeserializeObject<Models.User>(contentRes);

                    string token = result.token;

                   

                    // A second client with BaseAddress set lets the relative seat path below
                    // resolve against the configured server.
                    using var clientReq = new HttpClient
                    {
                        BaseAddress = new Uri(App._Config["Servidores:Ventas"]),
                    };

                    clientReq.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    // Path order is: date formatted day-month-year, direction, run, destination
                    // nodes, origin nodes, destination points, and points before.
                    string cUri = $"EndPointVentasTaquilla/api/AsientosEnLinea/{selCorrida.Compra.Corrida.dHorEvn.ToString("dd-MM-yyyy")}/{selCorrida.Compra.Corrida.nSenEvn}/{selCorrida.Compra.Corrida.nCveCor}/{cNodDes}/{cNodOri}/{cPunDes}/{cPunAnt}";
                    HttpResponseMessage responseReq = clientReq.GetAsync(cUri).Result;
                    if (responseReq.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        string contentResR = responseReq.Content.ReadAsStringAsync().Result;

                        listaOcu = JsonConvert.DeserializeObject<List<Models.AsientosOcupados>>(contentResR);
                        // Seats whose Equipo equals this session's KeyRandom are the ones it
                        // reserved itself. Dropping them keeps the caller's own selections from
                        // appearing as taken by someone else.
                        listaOcuOrd = listaOcu.FindAll(f => f.Equipo != selCorrida.KeyRandom).OrderBy(a => a.Asiento).ToList();

                    }
                    else
                    {
                        listaOcuOrd = null;
                    }

                }
            }
            catch (Exception)
            {
                listaOcuOrd = null;
            }
            return listaOcuOrd;
        }

        /// <summary>
        /// Reserves seat Asie at fare nCveDes and, on success, appends the new ticket to both
        /// ListSelec and selCorrida.Compra.Boletos. It returns the same ListSelec in every case.
        /// Any of these leaves both lists unchanged: an unknown fare code, a seat already in
        /// Boletos, a refused login or reservation, or an exception.
        /// </summary>
        public async Task<List<BoletoSeleccionado>> InsertaAsientos(List<BoletoSeleccionado> ListSelec , CorridaSelecionada selCorrida, int Asie, int nCveDes)
        {
            int nDesc = 0;
            string cDesc = string.Empty;
            decimal nPrecio = 0;

            try
            {
                // Adult fares map to discount 14 when App.ncveDesAnt is 1 and to 9 otherwise;
                // child and INAPAM keep their own code. The price comes from the matching property
                // of selCorrida.
                if (nCveDes == 9)
                {
                    if (App.ncveDesAnt == 1)
                    {
                        nDesc = 14;
                    }
                    else
                    {
                        nDesc = 9;
                    }

                    cDesc = "Adulto";
                    nPrecio = selCorrida.PrecioAdulto;
                }
                else if (nCveDes == 2)
                {
                    nDesc = 2;
                    cDesc = "Inapam";
                    nPrecio = selCorrida.PrecioInapam;
                }
                else if (nCveDes == 3)
                {
                    nDesc = 3;
                    cDesc = "Niño";
                    nPrecio = selCorrida.PrecioNino;

                }

                if (nCveDes == 9 || nCveDes == 2 || nCveDes == 3)
                {
                    // The duplicate check is on seat number only. A seat already in the purchase
                    // is never reserved a second time, whatever fare is requested.
                    var boleto = selCorrida.Compra.Boletos.Where(x => x.nAsiento == Asie);

                    if (boleto.Count() == 0)
                    {
                        BoletoSeleccionado Agregar = new BoletoSeleccionado
                            {
                                nAsiento = Asie,
                                nDescuento = nDesc,
                                cDescuento = cDesc,
                                nPrecio = nPrecio,
                                cPasajero = string.Empty,
                                nBoleto = 0,
                                cBoleto = string.Empty
                            };

                        // nCveBol carries KeyRandom, the same key ListaVendidos filters on and the
                        // release calls pass.
                        tbReservaciones reserva = new tbReservaciones
                        {
                            nCveBol = selCorrida.KeyRandom,
                            nCveCorr = selCorrida.Compra.Corrida.nCveCor,
                            nCveRut = selCorrida.Compra.Corrida.nRuta,
                            nNodDes = selCorrida.Compra.Corrida.nNodDes,
                            nNodOri = selCorrida.Compra.Corrida.nCveNod,
                            nSenEvn = selCorrida.Compra.Corrida.nSenEvn,
                            nNumAsi = Asie
                        };

                        Login login = new Login(App._Config["Cuentas:Asientos:Usuario"], App._Config["Cuentas:Asientos:Clave"]);

                        Uri uriLogin = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/user/login");

                        string jsonLogin = JsonConvert.SerializeObject(login);
                        StringContent contentL = new StringContent(jsonLogin, Encoding.UTF8, "application/json");

                        using HttpClient client = new HttpClient();
                        HttpResponseMessage response = await client.PostAsync(uriLogin, contentL);
                        if (response.IsSuccessStatusCode == true)
                        {
                            string contentRes = response.Content.ReadAsStringAsync().Result;

                            Models.User result = JsonConvert.DeserializeObject<Models.User>(contentRes);

                            string token = result.token;

                            using HttpClient cliente = new HttpClient();

                            Uri uriReserva = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/TbReservaciones");

                            string jsonReservacion = JsonConvert.SerializeObject(reserva);
                            StringContent contentReserva = new StringContent(jsonReservacion, Encoding.UTF8, "application/json");
                            
                            cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                            HttpResponseMessage reservacionRes = await cliente.PostAsync(uriReserva, contentReserva);

                            // The seat joins the selection only once the server holds it.
                            if (reservacionRes.IsSuccessStatusCode == true)
                            {
                                ListSelec.Add(Agregar);
                                selCorrida.Compra.Boletos.Add(Agregar);
                                // Recalculated from Compra after the list changes, so TotalCompra
                                // tracks Boletos.
                                TotalCompra = selCorrida.Compra.GetTotalCompra();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                
            }
            
            return ListSelec;
        }

        /// <summary>
        /// Releases one seat on the server. Only on a 204 No Content reply does it remove the seat
        /// from Boletos, refresh TotalCompra and return true. A refused login, any other status or
        /// an exception returns false and leaves the local list untouched.
        /// </summary>
        public async Task<bool> EliminaAsientoReserva(int nAsi, CorridaSelecionada selCorrida)
        {
            bool nbanRes = false;
            try
            {
                Login login = new Login(App._Config["Cuentas:Asientos:Usuario"], App._Config["Cuentas:Asientos:Clave"]);

                Uri uriLogin = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/user/login");

                string jsonLogin = JsonConvert.SerializeObject(login);
                StringContent contentL = new StringContent(jsonLogin, Encoding.UTF8, "application/json");

                using HttpClient client = new HttpClient();
                HttpResponseMessage response = await client.PostAsync(uriLogin, contentL);
                if (response.IsSuccessStatusCode == true)
                {
                    string contentRes = await response.Content.ReadAsStringAsync();

                    Models.User result = JsonConvert.DeserializeObject<Models.User>(contentRes);

                    string token = result.token;

                    using var clientReq = new HttpClient
                    {
                        BaseAddress = new Uri(App._Config["Servidores:Ventas"]),
                    };

                    clientReq.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    // The run key here comes from EventoSeleccionado, while InsertaAsientos
                    // reserves with Compra.Corrida.nCveCor. Both must refer to the same run for
                    // the delete to match the reservation.
                    string cUri = $"EndPointVentasTaquilla/api/TbReservaciones/{selCorrida.EventoSeleccionado.nCveCor}/{nAsi}/{selCorrida.KeyRandom}";
                    HttpResponseMessage responseReq = await clientReq.DeleteAsync(cUri);
                    if (responseReq.StatusCode == System.Net.HttpStatusCode.NoContent)
                    {
                        // If the seat is not in Boletos, Find returns null and Remove(null)
                        // returns false without throwing, so the server-side release still counts
                        // as success.
                        var boleto = selCorrida.Compra.Boletos.Find(p => p.nAsiento == nAsi);
                        selCorrida.Compra.Boletos.Remove(boleto);
                        TotalCompra = selCorrida.Compra.GetTotalCompra();
                        nbanRes = true;
                    }
                    else
                    {
                        nbanRes = false;
                    }
                }
            }
            catch (Exception)
            {
                
            }
            
            return nbanRes;
        }

        /// <summary>
        /// Synchronously releases every seat reserved under this session's KeyRandom. It asks the
        /// server for those seats, clears Boletos locally once that list is non-empty, then deletes
        /// each one. No try block surrounds it, so network or parsing errors reach the caller.
        /// </summary>
        public bool EliminaReserva(CorridaSelecionada selCorrida)
        {
            bool nban = false;
            Login login = new Login(App._Config["Cuentas:Asientos:Usuario"], App._Config["Cuentas:Asientos:Clave"]);

            Uri uriLogin = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/user/login");

            string jsonLogin = JsonConvert.SerializeObject(login);
            StringContent contentL = new StringContent(jsonLogin, Encoding.UTF8, "application/json");

            using HttpClient client = new HttpClient();
            HttpResponseMessage response = client.PostAsync(uriLogin, contentL).Result;
            if (response.IsSuccessStatusCode == true)
            {
                string contentRes = response.Content.ReadAsStringAsync().Result;

                Models.User result = JsonConvert.DeserializeObject<Models.User>(contentRes);

                string token = result.token;

                using var clientReq = new HttpClient
                {
                    BaseAddress = new Uri(App._Config["Servidores:Ventas"]),
                };

                clientReq.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                string cUri = $"EndPointVentasTaquilla/api/AsientosEnLinea/{selCorrida.KeyRandom}";
                HttpResponseMessage responseReq = clientReq.GetAsync(cUri).Result;

                // A refused login, a non-200 reply or an empty list all return false and leave
                // Boletos as it was.
                if (responseReq.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string contentResR = responseReq.Content.ReadAsStringAsync().Result;

                    List<Models.AsientosOcupados> listaOcu = JsonConvert.DeserializeObject<List<Models.AsientosOcupados>>(contentResR);

                    if (listaOcu.Count > 0)
                    {
                        selCorrida.Compra.Boletos.Clear();

                        using HttpClient cliente = new HttpClient();

                        foreach (var item in listaOcu)
                        {
                            // Assigning Authorization replaces the header, so setting it on every
                            // pass still leaves a single bearer value.
                            cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                            // Unlike the single-seat release, the run comes from each returned
                            // item, so seats from any run held under this key are released.
                            string url = App._Config["Servidores:Ventas"] + "/" + $"EndPointVentasTaquilla/api/TbReservaciones/{item.Corrida}/{item.Asiento}/{ selCorrida.KeyRandom}";
                            HttpResponseMessage reservacionRes = cliente.DeleteAsync(url).Result;
                            // Set to true once any delete has been sent, whatever status that
                            // delete returns.
                            nban = true;

                        }

                    }

                }

            }

            return nban;
        }
        
    }
}
