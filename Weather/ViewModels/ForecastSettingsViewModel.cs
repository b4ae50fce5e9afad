/*
 * Presents a weather widget's city and temperature unit over a ForecastModel read once from the
 * layout provider. Each setter copies the model with the new values, and Save stores the copy only
 * when it differs from the current model.
 */
using System.Linq;
using uWidgets.Core.Interfaces;
using Weather.Models;
using Weather.Models.Geocoding;

namespace Weather.ViewModels;

/// <summary>
/// The city and temperature unit of a weather widget; each change is saved through the layout provider.
/// </summary>
public class ForecastSettingsViewModel(IWidgetLayoutProvider widgetLayoutProvider)
{
    private ForecastModel model = widgetLayoutProvider.Get<ForecastModel>();

    public City Location
    {
        get => new(model.Location, model.Latitude, model.Longitude);
        // One choice sets all three location fields together, so the name and the coordinates
        // always describe the same city.
        set => Save(model with { Location = value.Name, Latitude = value.Latitude, Longitude = value.Longitude });
    }

    /// <summary>
    /// The second string is the value stored in the model, for example "fahrenheit"; the first is
    /// its label.
    /// </summary>
    public TemperatureUnitViewModel[] TemperatureUnits { get; } = [new("Celsius", "celsius"), new("Fahrenheit", "fahrenheit")];

    public TemperatureUnitViewModel SelectedTemperatureUnit
    {
        // First throws if the stored unit matches neither entry.
        get => TemperatureUnits.First(unit => unit.Unit == model.TemperatureUnit);
        set => Save(model with { TemperatureUnit = value.Unit });
    }

    private void Save(ForecastModel changed)
    {
        // Records compare by value, so choosing the current city or unit again writes nothing.
        if (changed != model)
        {
            widgetLayoutProvider.Save(model = changed);
        }
    }
}
