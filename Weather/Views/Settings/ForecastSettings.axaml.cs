/*
 * Lets the user pick a forecast location. Text typed in the Search box is sent to the Open-Meteo
 * provider, and the returned cities become its suggestions. The selected city is written to the
 * view model's Location when the box loses focus.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using uWidgets.Core.Interfaces;
using Weather.Models.Geocoding;
using Weather.Services;
using Weather.ViewModels;

namespace Weather.Views.Settings;

public partial class ForecastSettings : UserControl
{
    private readonly OpenMeteoWeatherProvider provider;

    // Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
    public ForecastSettings() => InitializeComponent();

    public ForecastSettings(IWidgetLayoutProvider widgetLayoutProvider)
    {
        provider = new OpenMeteoWeatherProvider();
        
        DataContext = new ForecastSettingsViewModel(widgetLayoutProvider);
        InitializeComponent();

        // Must follow InitializeComponent, which assigns the named Search control.
        Search.AsyncPopulator = SearchCity;
    }

    private async Task<IEnumerable<object>> SearchCity(string? query, CancellationToken token)
    {
        var result = await provider.GetCitiesAsync(query ?? "");

        // A null lookup result becomes an empty list, so the populator never returns null.
        return result ?? new List<City>();
    }

    private void Search_OnLostFocus(object? sender, RoutedEventArgs e)
    {
        // If nothing is selected, or the selection is not a City, Location keeps its current
        // value.
        if (DataContext is not ForecastSettingsViewModel model || Search.SelectedItem is not City city)
        {
            return;
        }

        model.Location = city;
    }
}
