// Stands in for the MAUI platform (Android) that does not exist here: its main-thread dispatcher,
// the window the activity creates for the App, and the device services the app calls (AppInfo,
// DeviceInfo, FileSystem, Launcher, Share). MAUI offers no public setter for the services on plain
// net10.0, so they are installed through its internal SetCurrent/SetDefault, as the platform does.
using System.Collections.Concurrent;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;

namespace MauiPlatform;

public static class Plataforma
{
    static readonly HiloPrincipal hilo = new();

    /// <summary>Installs the dispatcher and the device services; `carpetaRaw` holds the packaged files.</summary>
    public static void Instalar(Assembly app, string carpetaRaw)
    {
        DispatcherProvider.SetCurrent(hilo);
        Poner(typeof(AppInfo), "SetCurrent", new InfoApp(app));
        Poner(typeof(DeviceInfo), "SetCurrent", new InfoDispositivo());
        Poner(typeof(FileSystem), "SetCurrent", new SistemaArchivos(carpetaRaw));
        Poner(typeof(Launcher), "SetDefault", new Lanzador());
        Poner(typeof(Share), "SetDefault", new Compartir());
    }

    /// <summary>Creates the App's window, as the activity does on start; its pages then appear.</summary>
    public static void Iniciar(Microsoft.Maui.Controls.Application app)
    {
        if (app.Windows.Count == 0)
            ((IApplication)app).CreateWindow(null);
    }

    static void Poner(Type tipo, string metodo, object servicio) =>
        tipo.GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [servicio]);
}

// The phone's main thread: one thread runs the dispatched actions in order.
sealed class HiloPrincipal : IDispatcherProvider, IDispatcher
{
    readonly BlockingCollection<Action> cola = new();
    readonly Thread hilo;

    public HiloPrincipal()
    {
        hilo = new Thread(() =>
        {
            foreach (var accion in cola.GetConsumingEnumerable())
                try { accion(); } catch (Exception e) { Console.Error.WriteLine(e); }
        }) { IsBackground = true, Name = "Principal" };
        hilo.Start();
    }

    public IDispatcher GetForCurrentThread() => this;
    public bool IsDispatchRequired => Thread.CurrentThread != hilo;
    public bool Dispatch(Action accion) { cola.Add(accion); return true; }
    public bool DispatchDelayed(TimeSpan espera, Action accion) { Task.Delay(espera).ContinueWith(_ => Dispatch(accion)); return true; }
    public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
}

// Name, display version and build as the project file gives them (ApplicationTitle,
// ApplicationDisplayVersion, ApplicationVersion), read from the app's [AssemblyMetadata].
sealed class InfoApp(Assembly app) : IAppInfo
{
    string Dato(string clave) => app.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == clave).Value!;
    public string PackageName => app.GetName().Name!;
    public string Name => Dato("ApplicationTitle");
    public string VersionString => Dato("ApplicationDisplayVersion");
    public Version Version => Version.Parse(VersionString);
    public string BuildString => Dato("ApplicationVersion");
    public void ShowSettingsUI() => throw new NotSupportedException();
    public AppTheme RequestedTheme => AppTheme.Unspecified;
    public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
}

// This build is the Android app.
sealed class InfoDispositivo : IDeviceInfo
{
    public DevicePlatform Platform => DevicePlatform.Android;
    public string Model => throw new NotSupportedException();
    public string Manufacturer => throw new NotSupportedException();
    public string Name => Environment.MachineName;
    public string VersionString => throw new NotSupportedException();
    public Version Version => throw new NotSupportedException();
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

// The app's packaged files (Resources/Raw) are read from `carpetaRaw`.
sealed class SistemaArchivos(string carpetaRaw) : IFileSystem
{
    public string CacheDirectory => Path.GetTempPath();
    public string AppDataDirectory => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
    public Task<Stream> OpenAppPackageFileAsync(string archivo) => Task.FromResult<Stream>(File.OpenRead(Path.Combine(carpetaRaw, archivo)));
    public Task<bool> AppPackageFileExistsAsync(string archivo) => Task.FromResult(File.Exists(Path.Combine(carpetaRaw, archivo)));
}

/// <summary>No app here opens a file: records and logs the file it was handed.</summary>
public sealed class Lanzador : ILauncher
{
    public static string? UltimoArchivo { get; private set; }

    public Task<bool> OpenAsync(OpenFileRequest solicitud)
    {
        UltimoArchivo = solicitud.File?.FullPath;
        Console.WriteLine($"Launcher: abrir {UltimoArchivo}");
        return Task.FromResult(true);
    }
    public Task<bool> CanOpenAsync(Uri uri) => throw new NotSupportedException();
    public Task<bool> OpenAsync(Uri uri) => throw new NotSupportedException();
    public Task<bool> TryOpenAsync(Uri uri) => throw new NotSupportedException();
}

/// <summary>No share sheet here: records and logs the file it was handed.</summary>
public sealed class Compartir : IShare
{
    public static string? UltimoArchivo { get; private set; }

    public Task RequestAsync(ShareFileRequest solicitud)
    {
        UltimoArchivo = solicitud.File?.FullPath;
        Console.WriteLine($"Share: compartir {UltimoArchivo}");
        return Task.CompletedTask;
    }
    public Task RequestAsync(ShareTextRequest solicitud) => throw new NotSupportedException();
    public Task RequestAsync(ShareMultipleFilesRequest solicitud) => throw new NotSupportedException();
}
