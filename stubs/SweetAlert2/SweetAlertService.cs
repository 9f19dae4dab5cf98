// Stand-in for CurrieTechnologies.Razor.SweetAlert2: the members the pages call, handing each alert
// to the npm package sweetalert2 in the browser (wwwroot/sweetAlert2.js calls its Swal.fire).
using System.Text.Json.Serialization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace CurrieTechnologies.Razor.SweetAlert2;

public class SweetAlertService(IJSRuntime js)
{
    // The button reads "Aceptar", as on the app's other alerts (sweetalert2's own default is "OK").
    public Task<SweetAlertResult> FireAsync(string title, string text, SweetAlertIcon icon) =>
        FireAsync(new SweetAlertOptions { Title = title, Text = text, Icon = icon, ConfirmButtonText = "Aceptar" });

    // Completes when the user closes the alert: no timeout, however long that takes.
    public async Task<SweetAlertResult> FireAsync(SweetAlertOptions options) =>
        await js.InvokeAsync<SweetAlertResult?>("sweetAlert2Fire", CancellationToken.None, options) ?? new SweetAlertResult();
}

public class SweetAlertOptions
{
    public string? Title { get; set; }
    public string? Text { get; set; }
    public SweetAlertIcon? Icon { get; set; }
    public bool? AllowOutsideClick { get; set; }
    public string? ConfirmButtonText { get; set; }
}

[JsonConverter(typeof(JsonStringEnumConverter<SweetAlertIcon>))]
public enum SweetAlertIcon
{
    [JsonStringEnumMemberName("success")] Success,
    [JsonStringEnumMemberName("info")] Info,
    [JsonStringEnumMemberName("question")] Question
}

public class SweetAlertResult
{
    public bool IsConfirmed { get; set; }
    public bool IsDenied { get; set; }
    public bool IsDismissed { get; set; }
}

public static class SweetAlertServiceCollectionExtensions
{
    public static IServiceCollection AddSweetAlert2(this IServiceCollection services) => services.AddScoped<SweetAlertService>();
}
