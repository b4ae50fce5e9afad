using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Weather.Models;
using Weather.Models.Geocoding;

namespace Weather.Services;

/// <summary>
/// A client of the Open-Meteo geocoding and forecast services, at the addresses that the UWIDGETS_GEOCODING_URL and
/// UWIDGETS_FORECAST_URL settings give, or at the services' own.
/// </summary>
public class OpenMeteoWeatherProvider
{
    private const string Variables =
        "&current=temperature_2m,apparent_temperature,relative_humidity_2m,weather_code&hourly=temperature_2m,weather_code" +
        "&daily=weather_code,temperature_2m_max,temperature_2m_min,precipitation_probability_max,uv_index_max";

    private static readonly HttpClient Http = new();

    private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web)
    {
        PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
    };

    private static string GeocodingUrl =>
        Environment.GetEnvironmentVariable("UWIDGETS_GEOCODING_URL") ?? "https://geocoding-api.open-meteo.com";

    private static string ForecastUrl =>
        Environment.GetEnvironmentVariable("UWIDGETS_FORECAST_URL") ?? "https://api.open-meteo.com";

    /// <summary>
    /// The cities whose names match, or null when the service finds none.
    /// </summary>
    public async Task<List<City>?> GetCitiesAsync(string name) =>
        (await Http.GetFromJsonAsync<CitySearch>($"{GeocodingUrl}/v1/search?name={Uri.EscapeDataString(name)}&count=10", Options))!.Results;

    public async Task<Forecast> GetForecastAsync(ForecastModel model) =>
        (await Http.GetFromJsonAsync<Forecast>(FormattableString.Invariant(
            $"{ForecastUrl}/v1/forecast?latitude={model.Latitude}&longitude={model.Longitude}&timezone=auto&temperature_unit={model.TemperatureUnit}{Variables}"),
            Options))!;
}
