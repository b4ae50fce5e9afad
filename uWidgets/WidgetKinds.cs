/*
 * Maps each widget type name of the layout file to two factories that take the window as provider.
 * One builds the view from the stored settings and the other builds the settings panel. Clock
 * views take their ClockModel directly, most forecast views take a ForecastViewModel that wraps
 * the model, and WorldClock builds a row of single world clocks. A new kind needs one entry here,
 * whose key must match the layout's type string exactly, because default dictionary lookup is
 * case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Clock.Models;
using Clock.Views;
using Clock.Views.Controls;
using Clock.Views.Settings;
using Monitor.Models;
using Monitor.Views;
using Monitor.Views.Settings;
using uWidgets.Core.Interfaces;
using Weather.Models;
using Weather.ViewModels;
using Weather.Views;
using Weather.Views.Controls;
using Weather.Views.Settings;

namespace uWidgets;

/// <summary>
/// How the start builds each kind of widget of the layout file: its view and its settings panel.
/// </summary>
public static class WidgetKinds
{
    public static readonly Dictionary<string, (Func<IWidgetLayoutProvider, Control> View, Func<IWidgetLayoutProvider, Control> Settings)> Table = new()
    {
        ["AnalogI"] = (p => new AnalogI(p.Get<ClockModel>()), p => new AnalogClockSettings(p)),
        ["AnalogII"] = (p => new AnalogII(p.Get<ClockModel>()), p => new AnalogClockSettings(p)),
        ["AnalogIII"] = (p => new AnalogIII(p.Get<ClockModel>()), p => new AnalogClockSettings(p)),
        ["AnalogWorldSingle"] = (p => new AnalogWorldSingle(p.Get<ClockModel>()), p => new DigitalClockSettings(p)),
        ["WorldClock"] = (p => WorldClock(p.Get<WorldClockModel>()), p => new WorldClockSettings(p)),
        ["ForecastLarge"] = (p => new ForecastLarge(new ForecastViewModel(p.Get<ForecastModel>())), p => new ForecastSettings(p)),
        ["ForecastSmall"] = (p => new ForecastSmall(new ForecastViewModel(p.Get<ForecastModel>())), p => new ForecastSettings(p)),
        ["ForecastTiny"] = (p => new ForecastTiny(new ForecastViewModel(p.Get<ForecastModel>())), p => new ForecastSettings(p)),
        ["ForecastWide"] = (p => new ForecastWide(new ForecastViewModel(p.Get<ForecastModel>())), p => new ForecastSettings(p)),
        ["UVIndex"] = (p => new UVIndex(p.Get<ForecastModel>()), p => new ForecastSettings(p)),
        ["SingleMetric"] = (p => new SingleMetric(p.Get<SingleMetricModel>()), p => new SingleMetricSettings(p)),
    };

    private static UniformGrid WorldClock(WorldClockModel model)
    {
        // A single row, so the clocks sit side by side in equal columns, one per stored zone.
        var grid = new UniformGrid { Rows = 1 };
        // Each zone becomes a ClockModel with only TimeZone given, and its other fields keep the
        // record's defaults.
        grid.Children.AddRange(model.TimeZones.Select(timeZone => new AnalogWorldSingle(new ClockModel(TimeZone: timeZone))));
        return grid;
    }
}
