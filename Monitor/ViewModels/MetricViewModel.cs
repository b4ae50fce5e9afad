using Avalonia.Media;

namespace Monitor.ViewModels;

/// <summary>
/// A sampled value on the ring gauge.
/// </summary>
/// <param name="Progress">The ring's dash offset, in stroke widths: 31.4, one full turn, leaves it empty.</param>
/// <param name="Name">The caption.</param>
public record MetricViewModel(StreamGeometry Icon, double Progress, string Name);
