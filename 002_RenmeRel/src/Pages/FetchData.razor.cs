/*
 * Shows weather forecasts at /fetchdata. OnInitializedAsync asks the injected
 * WeatherForecastService for forecasts starting now, and BuildRenderTree draws a loading message
 * until that array arrives, then one table row per forecast.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using RenmeRel.Data;

namespace RenmeRel.Pages
{
    [Route("/fetchdata")]
    public class FetchData : ComponentBase
    {
        [Inject]
        WeatherForecastService ForecastService { get; set; }
        WeatherForecast[] forecasts;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h1>Weather forecast</h1>");
            builder.AddMarkupContent(1, "<p>This component demonstrates fetching data from a service.</p>");

            // The first render happens while the service call is still pending, so forecasts is
            // null and only the heading and loading text appear. After the await completes, the
            // component renders again with the table.
            if (forecasts == null)
            {
                builder.AddMarkupContent(2, "<p><em>Loading...</em></p>");
                return;
            }

            builder.OpenElement(3, "table");
            builder.AddAttribute(4, "class", "table");
            builder.AddMarkupContent(5, "<thead><tr><th>Date</th><th>Temp. (C)</th><th>Temp. (F)</th><th>Summary</th></tr></thead>");
            builder.OpenElement(6, "tbody");
            foreach (WeatherForecast forecast in forecasts)
            {
                // Every row reuses sequence numbers 7–15, so rows are matched by position between
                // renders.
                builder.OpenElement(7, "tr");
                builder.OpenElement(8, "td");
                builder.AddContent(9, forecast.Date.ToShortDateString());
                builder.CloseElement();
                builder.OpenElement(10, "td");
                builder.AddContent(11, forecast.TemperatureC);
                builder.CloseElement();
                builder.OpenElement(12, "td");
                builder.AddContent(13, forecast.TemperatureF);
                builder.CloseElement();
                builder.OpenElement(14, "td");
                builder.AddContent(15, forecast.Summary);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            forecasts = await ForecastService.GetForecastAsync(DateTime.Now);
        }
    }
}
