using Avalonia.Media;

namespace Weather.ViewModels;

/// <summary>
/// A value on the arc gauge: <paramref name="DashOffset"/> leaves the part of the arc beyond the value unfilled.
/// </summary>
public record MetricViewModel(double DashOffset, double FontSize, string Value, string Left, string Right, StreamGeometry Icon);
