/*
 * Starts, once per test run, the sales server and mail server the app talks to, points App's
 * configuration at them and starts the MAUI app. It then gives every test a bUnit context set up
 * like Program.cs. Entorno.Asegurar blocks until that start is done, and every Prueba constructor
 * calls it before touching Estado. Each test then clears the server's seats, holds, sales and
 * payments under a lock on Estado and resets the buyer key and sale timer. Tests run one at a time
 * because this state and App's static settings are shared.
 */
extern alias servidor;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Bunit;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using MudBlazor.Services;
using RenmeRel;
using RenmeRel.Data;
using RenmeRel.Models;
using RenmeRel.ViewModels;
using Estado = servidor::Servidor.Estado;
using Ocupado = servidor::RenmeRel.Models.AsientosOcupados;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenmeRel.Tests;

/// <summary>What all tests share, started once: the stand-in servers, the settings and the MAUI app.</summary>
static class Entorno
{
    public static readonly string Correo = Path.Combine(Path.GetTempPath(), "renmerel-pruebas-correo");
    public static Estado Estado { get; private set; } = null!;
    /// <summary>
    /// Lazy runs Iniciar only on first use; later callers get the same task, including its failure.
    /// </summary>
    static readonly Lazy<Task> inicio = new(Iniciar);

    /// <summary>
    /// Blocks on the start task and rethrows its exception, if any, unwrapped.
    /// </summary>
    public static void Asegurar() => inicio.Value.GetAwaiter().GetResult();

    static async Task Iniciar()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("es-MX");
        // Port 0 lets the system choose a free port; the real address is read from Urls once the
        // server has started.
        var servidor = servidor::Servidor.ServidorVentas.Crear("http://127.0.0.1:0");
        await servidor.StartAsync();
        Estado = servidor.Services.GetRequiredService<Estado>();
        int puerto = PuertoLibre();
        // The mail server is started without awaiting, with the Correo path, and keeps running for
        // the rest of the test run.
        _ = global::Correo.ServidorCorreo.IniciarAsync(puerto, Correo, CancellationToken.None);
        string url = servidor.Urls.First();
        App._Config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["Servidores:Ventas"] = url, ["Servidores:Boletos"] = url,
            ["Email:Host"] = "127.0.0.1", ["Email:Port"] = puerto.ToString(),
            ["Email:UserName"] = "boletos@tickets.example", ["Email:Password"] = "clave", ["Conekta:ApiKey"] = "key_prueba",
            ["Cuentas:Taquilla:Usuario"] = "taquilla@ventas.example", ["Cuentas:Taquilla:Clave"] = "clave",
            ["Cuentas:Asientos:Usuario"] = "usuario@example.com", ["Cuentas:Asientos:Clave"] = "clave",
            ["Cuentas:Corridas:Usuario"] = "usuario@ventas.example", ["Cuentas:Corridas:Clave"] = "clave"
        }).Build();
        MauiPlatform.Plataforma.Instalar(typeof(App).Assembly, Path.Combine(AppContext.BaseDirectory, "Resources", "Raw"));
        MauiPlatform.Plataforma.Iniciar(new App());
    }

    /// <summary>A loopback port that nothing listens on.</summary>
    public static int PuertoLibre()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // The port is read while the listener holds it, then released, so nothing listens on it
        // when it is returned.
        int puerto = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return puerto;
    }
}

/// <summary>A bunit context with the services Program.cs registers, over a clean server state.</summary>
public abstract class Prueba : BunitContext, IAsyncLifetime
{
    protected const int Llave = 424242, Otra = 777777;
    protected static Estado Estado => Entorno.Estado;
    protected readonly CorridaSelecionada Sel;

    protected Prueba()
    {
        Entorno.Asegurar();
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("es-MX");
        // Every test starts from an empty server state; the helpers below take the same lock.
        lock (Estado) { Estado.Asientos.Clear(); Estado.Tiempos.Clear(); Estado.Ventas.Clear(); Estado.Pagos.Clear(); }
        // Loose mode answers JS calls with defaults, so MudBlazor and SweetAlert2 calls need no
        // setup, and each call is still recorded for Avisos.
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddMudServices();
        Services.AddSweetAlert2();
        Services.AddScoped<CorridaSelecionada>();
        Services.AddSingleton<WeatherForecastService>();
        Sel = Services.GetRequiredService<CorridaSelecionada>();
        // A fixed key lets tests find this buyer's holds on the server as Llave, apart from the
        // other buyer's Otra.
        Sel.KeyRandom = Llave;
        // The sale timer is static, so it is reset in case an earlier test shortened it.
        App.Timer_Venta = TimeOnly.Parse("00:05");
    }

    // MudBlazor's popover service, which MainLayout starts, is only disposed asynchronously.
    Task IAsyncLifetime.InitializeAsync() => Task.CompletedTask;
    Task IAsyncLifetime.DisposeAsync() => DisposeAsync().AsTask();

    protected IRenderedComponent<T> Pagina<T>() where T : Microsoft.AspNetCore.Components.IComponent =>
        Render<T>(p => p.AddCascadingValue(Main.Tipo));

    /// <summary>Texts of the notices shown (SweetAlert2 fires).</summary>
    protected List<string?> Avisos() => JSInterop.Invocations
        .Where(i => i.Identifier == "sweetAlert2Fire").Select(i => ((SweetAlertOptions)i.Arguments[0]!).Text).ToList();

    protected static void Esperar(Func<bool> condicion, int segundos = 30)
    {
        var fin = DateTime.Now.AddSeconds(segundos);
        // What the renderer or the main thread is still changing may throw while it is read.
        bool Cumple() { try { return condicion(); } catch (InvalidOperationException) { return false; } }
        // Polls every 100 ms and fails with a timeout message once the deadline passes.
        while (!Cumple())
        {
            Assert.True(DateTime.Now < fin, "Tiempo agotado");
            Thread.Sleep(100);
        }
    }

    /// <summary>Tomorrow's first run Cordoba-Xalapa, chosen as /Corridas does.</summary>
    protected tbCorrida Elegir()
    {
        var vista = new CorridasViewModel();
        var corrida = vista.CargaCorridas(1, 39, DateTime.Today.AddDays(1)).GetAwaiter().GetResult()[0];
        Assert.True(vista.EnviarCorrida(corrida, Sel));
        return corrida;
    }

    /// <summary>Holds a seat on the server for another buyer, on a stretch of the run.</summary>
    protected static void Apartar(tbCorrida corrida, int asiento, int equipo = Otra, int origen = 10, int destino = 17)
    {
        // Holds are added straight to the server state as Reservado entries, the same kind
        // Apartados later counts.
        lock (Estado) Estado.Asientos.Add(new Ocupado
        {
            Boleto = "", Corrida = corrida.nCveCor, Origen = origen, Destino = destino, Asiento = asiento,
            FechaHora = corrida.dHorEvn, Tipo = "Reservado", Sentido = corrida.nSenEvn, Equipo = equipo
        });
    }

    protected static List<Ocupado> Apartados(int equipo) { lock (Estado) return Estado.Asientos.Where(a => a.Equipo == equipo && a.Tipo == "Reservado").ToList(); }

    /// <summary>
    /// The modal stack of the running MAUI app's main page, where the timeout pushes a new
    /// MainPage.
    /// </summary>
    protected static IReadOnlyList<Page> Modales => Application.Current!.MainPage!.Navigation.ModalStack;
}
