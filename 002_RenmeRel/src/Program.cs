/*
 * Sets the es-MX culture for every thread and registers the Blazor, MudBlazor and SweetAlert2
 * services. It then configures App and starts the MAUI app, and finally serves static files and
 * HostPage with interactive server rendering.
 */
using System.Globalization;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.Extensions.FileProviders;
using MudBlazor.Services;
using RenmeRel;
using RenmeRel.Data;
using RenmeRel.Models;

// ASP.NET Core host standing in for the phone: a browser shows what the app's web view showed.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("es-MX");

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddMudServices();
builder.Services.AddSweetAlert2();
builder.Services.AddScoped<CorridaSelecionada>();
builder.Services.AddSingleton<WeatherForecastService>();

var app = builder.Build();
// The configuration is handed to App before the app is installed and started.
App._Config = app.Configuration;
MauiPlatform.Plataforma.Instalar(typeof(App).Assembly, Path.Combine(AppContext.BaseDirectory, "Resources", "Raw"));
MauiPlatform.Plataforma.Iniciar(new App());

app.MapStaticAssets();
// Serves node_modules under /lib, where HostPage looks for Bootstrap and SweetAlert2.
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules")), RequestPath = "/lib" });
app.UseAntiforgery();
app.MapRazorComponents<HostPage>().AddInteractiveServerRenderMode();
app.Run();
