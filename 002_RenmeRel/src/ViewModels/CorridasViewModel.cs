/*
 * Searches the runs between two nodes on a chosen day and keeps the one the user picks.
 * CargaCorridas fetches every run for the pair and keeps those of that day that leave at least
 * ninety minutes from now. It then asks AsientosDisponibles for each run's free seats, applies the
 * advance-purchase fare on listed pairs, and sorts by departure. AsientosDisponibles and
 * InsertaReservaTime each log in to the sales server with configured credentials and use the
 * returned bearer token for one more request. EnviarCorrida copies the chosen run into the
 * purchase state, and InsertaReservaTime records a hold time for the purchase key only when none
 * exists yet.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Net;
using System.Net.Http;
using System.Reflection.Emit;
using System.Threading.Tasks;
using RenmeRel.Models;
using RenmeRel.Services;
using Conecta.Net;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using static System.Net.WebRequestMethods;

namespace RenmeRel.ViewModels
{
    /// <summary>
    /// Holds the result of the latest search and the selected run; neither property raises a change
    /// notification, so a view sees new values only when it reads them again.
    /// </summary>
    public class CorridasViewModel
    {
        /// <summary>
        /// Every run the API returned for the pair, narrowed in place by CargaCorridas; after a
        /// successful search it is the very same list object as listaCorridasFiltro.
        /// </summary>
        public List<tbCorrida> CorridasTodas;
        /// <summary>
        /// Backing field of ListaCorridasFiltro; null after a failed search, empty when no run
        /// passes the filter.
        /// </summary>
        public List<tbCorrida> listaCorridasFiltro;
        public tbCorrida? corridaseleccionada;


        public List<tbCorrida> ListaCorridasFiltro
        {
            get { return listaCorridasFiltro; }
            set { listaCorridasFiltro = value; }
        }
        public tbCorrida CorridaSeleccionada
        {
            get { return corridaseleccionada; }
            // Writes only when the value differs; there is no other side effect.
            set
            {
                if (corridaseleccionada != value)
                {
                    corridaseleccionada = value;
                }
            }
        }

        /// <summary>
        /// Returns the runs sorted by departure, an empty list when none qualify, or null on any
        /// failure. Each run costs its own login and seat request, awaited one after another, so
        /// the search takes longer as the run count grows.
        /// </summary>
        public async Task<List<tbCorrida>> CargaCorridas(int nNodOri, int nNodDes, DateTime dtFecSel)
        {
            try
            {
                // Each search starts empty and with no advance-purchase fare, so neither the runs
                // nor the fare of an earlier search carry over to it.
                ListaCorridasFiltro = new List<tbCorrida>();
                App.ncveDesAnt = 0;
                // The day window runs from midnight of the chosen date up to, but not including,
                // the next midnight.
                DateTime dtAhora = dtFecSel.Date;
                DateTime dtMan = dtFecSel.Date.AddDays(1);
                // Cut-off for late boarding: at 10:00 now, a run leaving at 11:30 is dropped and
                // one at 11:31 is kept. For a future date every run is already past this time, so
                // it only trims today's list.
                DateTime dtHora = DateTime.Now.AddHours(1).AddMinutes(30);
                CorridasTodas = await CargarApi.CargaCorridas(nNodOri, nNodDes);

                if (CorridasTodas.Count > 0)
                {
                    // Also drops runs whose origin or destination node differs from the requested
                    // pair, in case the API returns other legs.
                    CorridasTodas = CorridasTodas.FindAll(c => c.dHorEvn >= dtAhora && c.dHorEvn < dtMan && c.dHorEvn > dtHora && c.nCveNod == nNodOri && c.nNodDes == nNodDes);
                    foreach (tbCorrida corrida in CorridasTodas)
                    {
                        // Any exception thrown by the seat count ends the whole search in the
                        // catch below, not just this run.
                        corrida.nAsientos = await AsientosDisponibles(corrida.dHorEvn, corrida.nSenEvn, corrida.nCveCor, corrida.nRuta, corrida);

                        // Midnight two days ahead of today; a run counts as bought in advance only
                        // when it leaves strictly after that moment, so one leaving exactly at
                        // that midnight gets no advance fare.
                        DateTime dtManana = DateTime.Now.Date.AddDays(2);
                        if (corrida.dHorEvn > dtManana)
                        {
                            // Only these fixed origin–destination pairs get the advance fare; for
                            // any other pair nPromo keeps the value the API sent.
                            if (nNodOri == 1 && nNodDes == 39)
                            {
                                // Once any run qualifies, the flag stays 1 for the rest of the
                                // search; only the reset at the start of CargaCorridas clears it.
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 39 && nNodDes == 1)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 40 && nNodDes == 39)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 39 && nNodDes == 40)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 1 && nNodDes == 23)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 1 && nNodDes == 36)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 36 && nNodDes == 1)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 1 && nNodDes == 345)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 40 && nNodDes == 23)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 40 && nNodDes == 36)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 36 && nNodDes == 40)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 40 && nNodDes == 345)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 39 && nNodDes == 10)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 39 && nNodDes == 17)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 39 && nNodDes == 23)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 39 && nNodDes == 36)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 36 && nNodDes == 39)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 39 && nNodDes == 345)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                            else if (nNodOri == 39 && nNodDes == 396)
                            {
                                App.ncveDesAnt = 1;
                                corrida.nPromo = corrida.Anticipado;
                            }
                        }
                    }

                    // Assigns the same list, not a copy, so the sort below also reorders
                    // CorridasTodas.
                    ListaCorridasFiltro = CorridasTodas;
                    if (ListaCorridasFiltro.Count > 0)
                    {
                        // Ascending by departure time; runs with equal times may come out in any
                        // order.
                        ListaCorridasFiltro.Sort(delegate (tbCorrida s1, tbCorrida s2)
                        {
                            return s1.dHorEvn.CompareTo(s2.dHorEvn);
                        });
                    }

                }
            }
            catch (Exception ex)
            {
                // A failed search gives null, which the caller shows as no connection.
                ListaCorridasFiltro = null;
            }
            return ListaCorridasFiltro;
        }

        /// <summary>
        /// Returns 44 minus the seats the server reports as taken, or 0 when login or the seat
        /// request does not succeed. Only the run's node keys are read from corrida; the other
        /// parameters supply the date, direction, run key and route.
        /// </summary>
        public async Task<int> AsientosDisponibles(DateTime dhorevn, int nsenevn, int ncvecor, int ncverut, tbCorrida corrida)
        {

            // Built only locally to hold the run's origin and destination keys for the lookups
            // below; it is not kept or returned.
            CorridaSelecionada selCor = new CorridaSelecionada();
            selCor.EventoSeleccionado = corrida;
            selCor.NodoOrigenSeleccionado = corrida.nCveNod;
            selCor.NodoDestinoSeleccionado = corrida.nNodDes;
            selCor.PrecioAdulto = corrida.nPromo;
            selCor.PrecioInapam = corrida.nInapam;
            selCor.PrecioNino = corrida.nNino;

            string NodosDestinoBusca = string.Empty;
            string NodosOrigenBusca = string.Empty;
            string NodosAntes = string.Empty;
            string NodosDespues = string.Empty;
            // Stays 0 unless the seat request succeeds, so a failed request reports the run as
            // full rather than failing.
            int nDisponibles = 0;
            // Table of node strings per origin, destination and route, used to build the seat
            // request path.
            List<NodosBuscarVentas> listanodosbusca = Listas.GetNodosBuscar();

            // Direction 1 uses the table entry as stored; a direction or route other than those
            // handled here leaves all four strings empty, and the request is still sent with empty
            // path segments.
            if (nsenevn == 1)
            {
                if (ncverut == 2)
                {
                    // With no matching entry, indexing the empty result throws; this code is
                    // outside the try below, so it ends the whole search in CargaCorridas with
                    // null.
                    var nodosdestino = listanodosbusca.FindAll(o => o.nNodOri == selCor.NodoOrigenSeleccionado &&
                                            o.nNodDes == selCor.NodoDestinoSeleccionado && o.nRuta == 2);

                    NodosOrigenBusca = nodosdestino[0].NodosOrigen;
                    NodosDestinoBusca = nodosdestino[0].NodosDestino;
                    NodosAntes = nodosdestino[0].PuntosAntes;
                    NodosDespues = nodosdestino[0].PuntosDespues;
                }
                else if (ncverut == 3)
                {
                    var nodosdestino = listanodosbusca.FindAll(o => o.nNodOri == selCor.NodoOrigenSeleccionado &&
                                            o.nNodDes == selCor.NodoDestinoSeleccionado && o.nRuta == 3);

                    NodosOrigenBusca = nodosdestino[0].NodosOrigen;
                    NodosDestinoBusca = nodosdestino[0].NodosDestino;
                    NodosAntes = nodosdestino[0].PuntosAntes;
                    NodosDespues = nodosdestino[0].PuntosDespues;
                }
                else if (ncverut == 91)
                {
                    var nodosdestino = listanodosbusca.FindAll(o => o.nNodOri == selCor.NodoOrigenSeleccionado &&
                                            o.nNodDes == selCor.NodoDestinoSeleccionado && o.nRuta == 91);

                    NodosOrigenBusca = nodosdestino[0].NodosOrigen;
                    NodosDestinoBusca = nodosdestino[0].NodosDestino;
                    NodosAntes = nodosdestino[0].PuntosAntes;
                    NodosDespues = nodosdestino[0].PuntosDespues;
                }
            }
            else if (nsenevn == 2)
            {
                if (ncverut == 2)
                {

                    // Direction 2 looks up the pair reversed, since the table is keyed by the
                    // direction 1 order.
                    var nodosdestino = listanodosbusca.FindAll(o => o.nNodOri == selCor.NodoDestinoSeleccionado &&
                                            o.nNodDes == selCor.NodoOrigenSeleccionado && o.nRuta == 2);

                    // Swaps origin with destination and before with after, so the strings match
                    // the reversed travel direction.
                    NodosOrigenBusca = nodosdestino[0].NodosDestino;
                    NodosDestinoBusca = nodosdestino[0].NodosOrigen;
                    NodosAntes = nodosdestino[0].PuntosDespues;
                    NodosDespues = nodosdestino[0].PuntosAntes;
                }
                else if (ncverut == 3)
                {
                    var nodosdestino = listanodosbusca.FindAll(o => o.nNodOri == selCor.NodoDestinoSeleccionado &&
                                            o.nNodDes == selCor.NodoOrigenSeleccionado && o.nRuta == 3);

                    NodosOrigenBusca = nodosdestino[0].NodosDestino;
                    NodosDestinoBusca = nodosdestino[0].NodosOrigen;
                    NodosAntes = nodosdestino[0].PuntosDespues;
                    NodosDespues = nodosdestino[0].PuntosAntes;
                }
                else if (ncverut == 91)
                {
                    var nodosdestino = listanodosbusca.FindAll(o => o.nNodOri == selCor.NodoDestinoSeleccionado &&
                                            o.nNodDes == selCor.NodoOrigenSeleccionado && o.nRuta == 91);

                    NodosOrigenBusca = nodosdestino[0].NodosDestino;
                    NodosDestinoBusca = nodosdestino[0].NodosOrigen;
                    NodosAntes = nodosdestino[0].PuntosDespues;
                    NodosDespues = nodosdestino[0].PuntosAntes;
                }
            }
            // Credentials and server address are read from configuration on every call; a new
            // token is fetched for each run.
            var loginData = new
            {
                email = App._Config["Cuentas:Corridas:Usuario"],
                password = App._Config["Cuentas:Corridas:Clave"]
            };

            var loginUri = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/user/login");

            string jsonString = JsonConvert.SerializeObject(loginData);
            var content = new StringContent(jsonString, System.Text.Encoding.UTF8, "application/json");
            try
            {
                // The login goes through the shared static client, while the authorized request
                // uses a fresh client that carries the token as its default header.
                var response = await client.PostAsync(loginUri, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseData = await response.Content.ReadAsStringAsync();
                    User user = JsonConvert.DeserializeObject<User>(responseData);
                    string authToken = user.token;

                    using HttpClient client2 = new HttpClient();
                    client2.BaseAddress = new Uri(App._Config["Servidores:Ventas"]);
                    client2.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", authToken);
                    // The date is sent as day, month and four-digit year joined by dashes, and the
                    // destination and after segments come before the origin and before segments in
                    // the path.
                    string requestUri = "EndPointVentasTaquilla/api/AsientosEnLinea/" + dhorevn.ToString("dd-MM-yyyy") + "/" +
                            nsenevn.ToString() + "/" + ncvecor.ToString() + "/" + NodosDestinoBusca + "/" + NodosOrigenBusca + "/" + NodosDespues + "/" + NodosAntes;

                    var response1 = await client2.GetAsync(requestUri);
                    if (response1.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var responseData1 = await response1.Content.ReadAsStringAsync();
                        List<AsientosOcupados>? asientos = JsonConvert.DeserializeObject<List<AsientosOcupados>>(responseData1);
                        // Entries with seat number 0 are not counted as taken.
                        var asientosocupados = asientos.FindAll(f => f.Asiento != 0);
                        int nOcupados = asientosocupados.Count;

                        // With 44 seats per run, 10 taken entries give 34 available; more than 44
                        // entries would give a negative count.
                        nDisponibles = 44 - nOcupados;
                    }

                }
                return nDisponibles;
            }
            catch (WebException)
            {
                // Only a WebException is turned into the default count; other exceptions, such as
                // an HttpRequestException from the HTTP calls, reach the rethrow below.
                return nDisponibles;
            }
            catch (Exception ex)
            {
                // The seats could not be counted; the search fails rather than show the run full.
                throw;
            }
        }

        /// <summary>
        /// Returns true only when a run was given and copied; a null run leaves selCor unchanged
        /// and returns false, and a null selCor throws inside the try, is caught, and also returns
        /// false.
        /// </summary>
        public bool EnviarCorrida(tbCorrida corridaSeleccionada, CorridaSelecionada selCor)
        {
            bool resultado = false;
            try
            {
                if (corridaSeleccionada != null)
                {
                    selCor.EventoSeleccionado = corridaSeleccionada;
                    selCor.NodoOrigenSeleccionado = corridaSeleccionada.nCveNod;
                    selCor.NodoDestinoSeleccionado = corridaSeleccionada.nNodDes;
                    // The adult price is nPromo, so for advance-fare runs it is already the
                    // Anticipado value set during the search.
                    selCor.PrecioAdulto = corridaSeleccionada.nPromo;
                    selCor.PrecioInapam = corridaSeleccionada.nInapam;
                    selCor.PrecioNino = corridaSeleccionada.nNino;
                    resultado = true;

                    // Replaces any earlier purchase data, so the purchase always starts fresh from
                    // the chosen run alone.
                    selCor.Compra = new DatosCompra()
                    {
                        Corrida = corridaSeleccionada
                    };

                }
            }
            catch (Exception ex)
            {
            }
            return resultado;
        }
        /// <summary>
        /// Shared by every instance and reused for the login in AsientosDisponibles.
        /// </summary>
        private static HttpClient client = new HttpClient();

        /// <summary>
        /// Records a hold time for the purchase key only when the server has none for it, so an
        /// existing record keeps its first time. Every exception is swallowed, and the caller gets
        /// no sign of whether the record was written.
        /// </summary>
        public async Task InsertaReservaTime(CorridaSelecionada selCorrida)
        {
            // Taken before the login, so the stored time is when the method was called, not when
            // the record reached the server.
            DateTime DtAhora = DateTime.Now;
            try
            {
                tbReservaTime reservaTime = new tbReservaTime
                {
                    nCveBol = selCorrida.KeyRandom,
                    dtHora = DtAhora
                };

                var loginData = new
                {
                    email = App._Config["Cuentas:Corridas:Usuario"],
                    password = App._Config["Cuentas:Corridas:Clave"]
                };
                var loginUri = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/user/login");
                string jsonString = JsonConvert.SerializeObject(loginData);
                var content = new StringContent(jsonString, System.Text.Encoding.UTF8, "application/json");
                using HttpClient client1 = new HttpClient();
                var response = await client1.PostAsync(loginUri, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseData = await response.Content.ReadAsStringAsync();
                    User user = JsonConvert.DeserializeObject<User>(responseData);
                    string authToken = user.token;

                    using HttpClient client2 = new HttpClient();
                    client2.BaseAddress = new Uri(App._Config["Servidores:Ventas"]);
                    client2.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", authToken);
                    // The key is the random value stored in the selection, which also becomes the
                    // record's nCveBol.
                    string requestUri = "EndPointVentasTaquilla/api/tbReservaTime/" + selCorrida.KeyRandom.ToString();

                    var response1 = await client2.GetAsync(requestUri);
                    // Any status other than OK, not only a missing record, leads to a create
                    // attempt.
                    if (response1.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        using var crear = new HttpClient();
                        var crearuri = new Uri(App._Config["Servidores:Ventas"] + "/EndPointVentasTaquilla/api/tbReservaTime");
                        string crearString = JsonConvert.SerializeObject(reservaTime);
                        var req = new StringContent(crearString, System.Text.Encoding.UTF8, "application/json");
                        crear.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", authToken);
                        // The create call's result is not acted on; a rejected create leaves no
                        // trace.
                        var response2 = await crear.PostAsync(crearuri, req);

                        if (response2.IsSuccessStatusCode)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

    }
}
