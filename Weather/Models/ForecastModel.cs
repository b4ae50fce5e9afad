namespace Weather.Models;

/// <summary>
/// Settings of a weather widget: the location's name and coordinates, and the temperature unit that the service takes.
/// </summary>
public record ForecastModel(string Location, double Latitude, double Longitude, string TemperatureUnit);
