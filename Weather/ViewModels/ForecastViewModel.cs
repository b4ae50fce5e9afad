using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Avalonia.Controls;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using Weather.Models;
using Weather.Services;

namespace Weather.ViewModels;

/// <summary>
/// The forecast for the model's location in its unit, as the weather views show it. Its values are null until the
/// forecast arrives, and stay so when the service can't be reached.
/// </summary>
public class ForecastViewModel : ObservableObject
{
    private readonly ForecastModel model;
    private Forecast? forecast;

    public ForecastViewModel(ForecastModel model)
    {
        this.model = model;
        Load();
    }

    public string Location => model.Location;

    public string? Temperature => Degrees(forecast?.Current.Temperature);

    public StreamGeometry? Icon => forecast == null ? null : WeatherConditions.Icon(forecast.Current.WeatherCode);

    public string? Description => forecast == null ? null : WeatherConditions.Text(forecast.Current.WeatherCode);

    public string? MinMaxTemperature => forecast == null ? null :
        $"H:{Degrees(forecast.Daily.TemperatureMax[0])} L:{Degrees(forecast.Daily.TemperatureMin[0])}";

    /// <summary>
    /// The next 24 hours, from the hour now.
    /// </summary>
    public IEnumerable<HourlyForecastViewModel>? HourlyForecasts => forecast?.Hourly.Time
        .Select((time, hour) => (time, hour))
        .SkipWhile(hour => hour.time.AddHours(1) <= forecast.Current.Time)
        .Take(24)
        .Select(hour => new HourlyForecastViewModel(hour.time.ToString("HH:mm"), WeatherConditions.Icon(forecast.Hourly.WeatherCode[hour.hour]), Degrees(forecast.Hourly.Temperature[hour.hour])!));

    public string? Day => forecast?.Current.Time.ToString("dddd");

    public string? RainChance => forecast == null ? null : $"Rain {forecast.Daily.PrecipitationProbabilityMax[0]}%";

    public string? Humidity => forecast == null ? null : $"Humidity {forecast.Current.RelativeHumidity}%";

    public string? CurrentFeelsLikeTemperature => forecast == null ? null : $"Feels like {Degrees(forecast.Current.ApparentTemperature)}";

    /// <summary>
    /// Each day with its low and high, and the range bar between them on the scale of the week's lowest and highest.
    /// </summary>
    public IEnumerable<DailyForecastViewModel>? DailyForecast
    {
        get
        {
            if (forecast == null)
            {
                return null;
            }

            var (daily, low, high) = (forecast.Daily, forecast.Daily.TemperatureMin.Min(), forecast.Daily.TemperatureMax.Max());
            return daily.Time.Select((day, i) => new DailyForecastViewModel(
                day.ToString("ddd"),
                WeatherConditions.Icon(daily.WeatherCode[i]),
                Degrees(daily.TemperatureMin[i])!,
                Degrees(daily.TemperatureMax[i])!,
                [new(daily.TemperatureMin[i] - low, GridUnitType.Star), new(daily.TemperatureMax[i] - daily.TemperatureMin[i], GridUnitType.Star), new(high - daily.TemperatureMax[i], GridUnitType.Star)]));
        }
    }

    /// <summary>
    /// Today's highest UV index on a gauge from 0 to 11, with the icon of a clear sky.
    /// </summary>
    public MetricViewModel? UvIndex => forecast == null ? null : new MetricViewModel(
        21 * (1 - Math.Min(forecast.Daily.UvIndexMax[0], 11) / 11),
        forecast.Daily.UvIndexMax[0] < 9.5 ? 50 : 40,
        $"{Math.Round(forecast.Daily.UvIndexMax[0])}",
        "0",
        "11",
        WeatherConditions.Icon(0));

    private static string? Degrees(double? temperature) => temperature == null ? null : $"{(int)Math.Round(temperature.Value)}°";

    private async void Load()
    {
        try
        {
            forecast = await new OpenMeteoWeatherProvider().GetForecastAsync(model);
            OnPropertyChanged(string.Empty);
        }
        catch (HttpRequestException)
        {
        }
    }
}
