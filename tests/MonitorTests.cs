/*
 * Headless tests for the system metric widget. They read the caption and the ring of the gauge and
 * check that both come from one sampled value, that the sample refreshes each second, and that the
 * settings switch the widget to memory. The memory check reads /proc/meminfo, so it needs Linux.
 */
using System;
using File = System.IO.File;
using System.Linq;
using System.Threading;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Monitor.ViewModels;
using Xunit;
using static uWidgets.Tests.Start;

namespace uWidgets.Tests;

public class MonitorTests
{
    /// <summary>
    /// Asserts that the ring and the caption show one sampled value of the metric, and returns it.
    /// </summary>
    private static double AssertGauge(Visual view, string title)
    {
        var caption = Texts(view).Single();
        Assert.Matches($"^{title} [0-9]+%$", caption);
        // Strips the title and its space from the start and the % sign from the end, so "CPU 37%"
        // gives 0.37.
        var value = double.Parse(caption[(title.Length + 1)..^1]) / 100;
        // A tolerance of 0.32 allows for the caption's rounding to whole percent, since one
        // percent moves the offset by 0.314.
        Assert.Equal(31.4 * (1 - value), Find<Path>(view).Single(path => path.Name == "ProgressBar").StrokeDashOffset, 0.32);
        return value;
    }

    [AvaloniaFact]
    public void SingleMetricShowsTheCpuUsageRefreshedAndHidesItsCaptionWhenLow()
    {
        var window = Open("SingleMetric", out _);
        var view = (Control)window.Content!;
        AssertGauge(view, "CPU");
        var metric = ((SingleMetricViewModel)view.DataContext!).Metric;

        Dispatcher.UIThread.MainLoop(new CancellationTokenSource(1100).Token);
        // A new instance shows that the timer fired, even if the value itself did not change.
        Assert.NotSame(metric, ((SingleMetricViewModel)view.DataContext!).Metric);
        AssertGauge(view, "CPU");

        // At a height of 80 the caption is gone and the grid keeps a single row.
        window.Height = 80;
        Assert.Empty(Texts(view));
        Assert.Single(Find<Grid>(view).First().RowDefinitions);
    }

    [AvaloniaFact]
    public void SingleMetricSettingsChooseTheMetric()
    {
        var window = Open("SingleMetric", out var layoutPath);
        var settings = (SingleMetricSettingsViewModel)((Control)window.OpenSettings().Content!).DataContext!;

        settings.SelectedMetricType = settings.MetricTypes[1];

        Assert.Contains("\"type\": \"MemoryUsage\"", File.ReadAllText(layoutPath));
        // Each meminfo line reads "Name: value kB", so the second token after splitting on spaces
        // is the number.
        var memory = File.ReadLines("/proc/meminfo").ToDictionary(line => line.Split(':')[0], line => double.Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]));
        // Used memory is 1 − available/total, which must match within 2 percentage points.
        Assert.Equal(1 - memory["MemAvailable"] / memory["MemTotal"], AssertGauge((Visual)window.Content!, "Memory"), 0.02);
    }
}
