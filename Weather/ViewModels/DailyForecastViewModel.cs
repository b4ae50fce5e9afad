/*
 * Immutable record of display values: text, icon geometry and graph column widths.
 */
using Avalonia.Controls;
using Avalonia.Media;
using System.Collections.Generic;

namespace Weather.ViewModels;

public record DailyForecastViewModel(string DayOfWeek, StreamGeometry Icon, string Min, string Max, List<GridLength> Graph);
