using System;
using System.Text.Json.Serialization;

namespace Weather.Models;

/// <summary>
/// The forecast service's answer: the weather now, by the hour and by the day, in the location's time.
/// </summary>
public record Forecast(CurrentWeather Current, HourlyWeather Hourly, DailyWeather Daily);

public record CurrentWeather(
    DateTime Time,
    [property: JsonPropertyName("temperature_2m")] double Temperature,
    double ApparentTemperature,
    [property: JsonPropertyName("relative_humidity_2m")] int RelativeHumidity,
    int WeatherCode);

public record HourlyWeather(DateTime[] Time, [property: JsonPropertyName("temperature_2m")] double[] Temperature, int[] WeatherCode);

public record DailyWeather(
    DateTime[] Time,
    int[] WeatherCode,
    [property: JsonPropertyName("temperature_2m_max")] double[] TemperatureMax,
    [property: JsonPropertyName("temperature_2m_min")] double[] TemperatureMin,
    int[] PrecipitationProbabilityMax,
    double[] UvIndexMax);
