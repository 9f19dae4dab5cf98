// Stand-in for the two servers the app cannot reach here, served together on one loopback port:
// the sales server (ventas: sign-in, seats, holds) and the tickets server (run and fare files,
// version list, online-sales records). The state is kept in memory.
using System.Globalization;
using System.Text.Json;
using RenmeRel.Models;

namespace Servidor;

public record Tramo(decimal nPreBol, decimal nPromo, decimal nNino, decimal nInapam, decimal Anticipado);

public record Ruta(int nRuta, string Archivo, List<int> Nodos, List<Tramo> Tramos, List<string> Salidas);

record Credenciales(string Email, string Username, string Password);

/// <summary>What the server has recorded; read it with app.Services.GetRequiredService&lt;Estado&gt;().</summary>
public class Estado
{
    /// <summary>Seats sold (Tipo "Vendido") and held (Tipo "Reservado", Equipo = the hold's key).</summary>
    public List<AsientosOcupados> Asientos { get; } = [];
    public Dictionary<int, tbReservaTime> Tiempos { get; } = [];
    public List<tbVentasDetalleMySQL> Ventas { get; } = [];
    public List<InsertaMYSQL> Pagos { get; } = [];
    public HashSet<string> Tokens { get; } = [];
    public int UltimoFolio { get; set; } = 5975;
}

public static class ServidorVentas
{
    const string Reservado = "Reservado", Vendido = "Vendido";
    static readonly DateOnly Base = new(2024, 1, 1);
    static readonly JsonSerializerOptions Lectura = new(JsonSerializerOptions.Web) { ReadCommentHandling = JsonCommentHandling.Skip };

    public static WebApplication Crear(string url, string versiones = null)
    {
        string datos = Path.Combine(AppContext.BaseDirectory, "Datos");
        var rutas = Leer<List<Ruta>>(Path.Combine(datos, "corridas.json"));
        var lista = Leer<List<tbVersionsApp>>(versiones ?? Path.Combine(datos, "versiones.json"));
        var nombres = Listas.GetNodoDestino().ToDictionary(n => n.nCveNod, n => n.cNomNod);
        var pares = Listas.GetNodosBuscar();
        // Every departure of the timetable has a place i (1..99); a dated run is numbered
        // nCveCor = days from Base * 100 + i, so the number alone gives its route and departure.
        var salidas = rutas.SelectMany(r => r.Salidas.Select(s => (Ruta: r, Hora: TimeOnly.Parse(s, CultureInfo.InvariantCulture)))).ToList();
        var e = new Estado();

        (Ruta Ruta, DateTime Salida)? Corrida(int n) =>
            n % 100 is var i && i >= 1 && i <= salidas.Count ? (salidas[i - 1].Ruta, Base.AddDays(n / 100).ToDateTime(salidas[i - 1].Hora)) : null;

        // The stretch a trip covers, as positions along its run's route; null if it is not on it.
        (int Desde, int Hasta)? Trecho(int corrida, int ori, int des)
        {
            var nodos = Corrida(corrida)?.Ruta.Nodos;
            int a = nodos?.IndexOf(ori) ?? -1, b = nodos?.IndexOf(des) ?? -1;
            return a < 0 || b < 0 || a == b ? null : (Math.Min(a, b), Math.Max(a, b));
        }

        bool Choca(AsientosOcupados a, AsientosOcupados b) =>
            a.Corrida == b.Corrida && a.Sentido == b.Sentido && a.Asiento == b.Asiento &&
            Trecho(a.Corrida, a.Origen, a.Destino) is (int d1, int h1) && Trecho(b.Corrida, b.Origen, b.Destino) is (int d2, int h2) && d1 < h2 && d2 < h1;

        // Records a seat unless a sale or another hold takes it on an overlapping stretch; the
        // buyer's own hold on that seat gives way. `guardar` runs only when the seat is taken.
        IResult Tomar(AsientosOcupados nuevo, int? comprador, Func<object> guardar)
        {
            if (Trecho(nuevo.Corrida, nuevo.Origen, nuevo.Destino) == null) return Results.BadRequest();
            bool Propio(AsientosOcupados a) => a.Tipo == Reservado && a.Equipo == comprador && a.Corrida == nuevo.Corrida && a.Asiento == nuevo.Asiento;
            lock (e)
            {
                if (e.Asientos.Any(a => !Propio(a) && Choca(a, nuevo))) return Results.Conflict();
                e.Asientos.RemoveAll(Propio);
                e.Asientos.Add(nuevo);
                return Results.Ok(guardar());
            }
        }

        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls(url);
        builder.Services.AddSingleton(e);
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
        var app = builder.Build();

        // Sales server. The sign-in gives a token to any non-empty credentials.
        app.MapPost("EndPointVentasTaquilla/api/user/login", (Credenciales c) =>
        {
            string usuario = string.IsNullOrEmpty(c.Email) ? c.Username : c.Email;
            if (string.IsNullOrEmpty(usuario) || string.IsNullOrEmpty(c.Password)) return Results.Unauthorized();
            var user = new User { token = Guid.NewGuid().ToString("N"), userName = usuario, email = usuario };
            lock (e) e.Tokens.Add(user.token);
            return Results.Ok(user);
        });

        var api = app.MapGroup("EndPointVentasTaquilla/api").AddEndpointFilter(async (ctx, next) =>
        {
            string auth = ctx.HttpContext.Request.Headers.Authorization;
            bool valido;
            lock (e) valido = auth?.StartsWith("Bearer ") == true && e.Tokens.Contains(auth[7..]);
            return valido ? await next(ctx) : Results.Unauthorized();
        });

        api.MapGet("AsientosEnLinea/{fecha}/{sentido:int}/{corrida:int}/{destinos}/{origenes}/{despues}/{antes}",
            (string fecha, int sentido, int corrida, string destinos, string origenes, string despues, string antes) =>
        {
            var dia = DateTime.ParseExact(fecha, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            int[] Nodos(string s) => s.Split('.').Select(int.Parse).ToArray();
            int[] des = Nodos(destinos), ori = Nodos(origenes), tras = Nodos(despues), ant = Nodos(antes);
            bool delDia = Corrida(corrida)?.Salida.Date == dia;
            lock (e) return e.Asientos.Where(a => delDia && a.Corrida == corrida && a.Sentido == sentido &&
                (ori.Contains(a.Origen) || des.Contains(a.Destino) || ant.Contains(a.Origen) && tras.Contains(a.Destino))).ToList();
        });

        api.MapGet("AsientosEnLinea/{key:int}", (int key) =>
        {
            lock (e) return e.Asientos.Where(a => a.Tipo == Reservado && a.Equipo == key).ToList();
        });

        api.MapPost("TbReservaciones", (tbReservaciones r) => Tomar(new AsientosOcupados
        {
            Boleto = "", Corrida = r.nCveCorr, Origen = r.nNodOri, Destino = r.nNodDes, Asiento = r.nNumAsi,
            FechaHora = Corrida(r.nCveCorr)?.Salida ?? default, Tipo = Reservado, Sentido = r.nSenEvn, Equipo = r.nCveBol
        }, null, () => r));

        api.MapDelete("TbReservaciones/{corrida:int}/{asiento:int}/{key:int}", (int corrida, int asiento, int key) =>
        {
            lock (e) return e.Asientos.RemoveAll(a => a.Tipo == Reservado && a.Corrida == corrida && a.Asiento == asiento && a.Equipo == key) > 0
                ? Results.NoContent() : Results.NotFound();
        });

        api.MapGet("tbReservaTime/{key:int}", (int key) =>
        {
            lock (e) return e.Tiempos.TryGetValue(key, out var t) ? Results.Ok(t) : Results.NotFound();
        });

        api.MapPost("tbReservaTime", (tbReservaTime t) =>
        {
            lock (e) e.Tiempos[t.nCveBol] = t;
            return Results.Ok(t);
        });

        api.MapDelete("tbReservaTime/{key:int}", (int key) =>
        {
            lock (e) return e.Tiempos.Remove(key) ? Results.NoContent() : Results.NotFound();
        });

        // Tickets server. The run files: every dated run from today through 16 days ahead, one row
        // per origin-destination pair of its route in each direction, fares summed per stretch.
        app.MapGet("json/{archivo}", (string archivo) =>
        {
            var hoy = DateOnly.FromDateTime(DateTime.Now);
            var filas = new List<tbCorrida>();
            for (int d = 0; d <= 16; d++)
                for (int i = 0; i < salidas.Count; i++)
                {
                    var (r, hora) = salidas[i];
                    if (r.Archivo != archivo) continue;
                    var fecha = hoy.AddDays(d);
                    int nCveCor = (fecha.DayNumber - Base.DayNumber) * 100 + i + 1;
                    foreach (var p in pares.Where(p => p.nRuta == r.nRuta))
                        for (int sentido = 1; sentido <= 2; sentido++)
                        {
                            int ori = sentido == 1 ? p.nNodOri : p.nNodDes, des = sentido == 1 ? p.nNodDes : p.nNodOri;
                            int a = r.Nodos.IndexOf(ori), b = r.Nodos.IndexOf(des);
                            var t = r.Tramos.Skip(Math.Min(a, b)).Take(Math.Abs(a - b)).ToList();
                            filas.Add(new tbCorrida
                            {
                                cCveCor = nCveCor.ToString(), dHorEvn = fecha.ToDateTime(hora), nCveCor = nCveCor, nSenEvn = sentido,
                                nCveNod = ori, cNomNod = nombres.GetValueOrDefault(ori, ori.ToString()),
                                nNodDes = des, cNomDes = nombres.GetValueOrDefault(des, des.ToString()),
                                nPreBol = t.Sum(x => x.nPreBol), nPromo = t.Sum(x => x.nPromo), nNino = t.Sum(x => x.nNino),
                                nInapam = t.Sum(x => x.nInapam), Anticipado = t.Sum(x => x.Anticipado),
                                nRuta = r.nRuta, nNoTraOri = a + 1, nNoTraDes = b + 1
                            });
                        }
                }
            return filas.Count > 0 ? Results.Ok(filas) : Results.NotFound();
        });

        app.MapGet("api_ventasap/versionesapp", () => lista);

        // Online-sales records.
        app.MapGet("api_ventasap/ultimofolio", () =>
        {
            lock (e) return new UltimoFolioMySQl { nCveVde = e.UltimoFolio, cCveVde = $"1-{e.UltimoFolio}", nTipBol = 1 };
        });

        app.MapPost("api_ventasap/ventasdetalle", (tbVentasDetalleMySQL v) => Tomar(new AsientosOcupados
        {
            Boleto = v.cCveVde, Corrida = v.nCveCorr, Origen = v.nNodOri, Destino = v.nNodDes, Asiento = v.nNumAsi,
            FechaHora = v.dtFecSal, Tipo = Vendido, Sentido = v.nSenEvn
        }, v.nCveBol, () =>
        {
            e.Ventas.Add(v);
            e.UltimoFolio = Math.Max(e.UltimoFolio, v.nCveVde);
            return new BoletosInsertadosVd { nCveVde = v.nCveVde, nCveCorr = v.nCveCorr, nNumAsi = v.nNumAsi };
        }));

        app.MapPost("api_ventasap/pagos", (InsertaMYSQL p) =>
        {
            lock (e) e.Pagos.Add(p);
            return new orderId_ValidoMySQL { order_id = p.order_id };
        });

        return app;
    }

    static T Leer<T>(string ruta) => JsonSerializer.Deserialize<T>(File.ReadAllText(ruta), Lectura);
}
