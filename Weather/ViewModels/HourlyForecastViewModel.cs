/*
 * Holds one hour of a forecast as display-ready time and temperature text plus an icon geometry.
 */
using Avalonia.Media;

namespace Weather.ViewModels;

public record HourlyForecastViewModel(string Time, StreamGeometry Icon, string Temperature);
