namespace Weather.ViewModels;

/// <param name="Name">The name shown.</param>
/// <param name="Unit">The unit that the forecast service takes.</param>
public record TemperatureUnitViewModel(string Name, string Unit);
