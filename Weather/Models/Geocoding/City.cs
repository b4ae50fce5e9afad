using System.Collections.Generic;

namespace Weather.Models.Geocoding;

/// <summary>
/// A city that the geocoding service finds.
/// </summary>
public record City(string Name, double Latitude, double Longitude, string? Country = null)
{
    public string DisplayName => Country == null ? Name : $"{Name}, {Country}";
}

/// <summary>
/// The geocoding service's answer; it has no results when it finds no city.
/// </summary>
public record CitySearch(List<City>? Results);
