/*
 * Samples one metric of this machine, chosen by the model's type, and publishes it every second as
 * a new MetricViewModel until Dispose stops the timer. The constructor looks up the type's title,
 * parses the matching icon once and takes a first sample, so Metric is never empty. The timer then
 * replaces Metric on the UI thread, and SetProperty raises the change that bindings follow.
 */
using System;
using System.Linq;
using Avalonia.Media;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using Monitor.Models;
using Monitor.Services;

namespace Monitor.ViewModels;

/// <summary>
/// The model's metric of this machine, sampled every second until disposed.
/// </summary>
public class SingleMetricViewModel : ObservableObject, IDisposable
{
    private const string Cpu = "M7,7h10v10h-10Z M9,9v6h6v-6Z M9,3h2v3h-2Z M13,3h2v3h-2Z M9,18h2v3h-2Z M13,18h2v3h-2Z M3,9h3v2h-3Z M3,13h3v2h-3Z M18,9h3v2h-3Z M18,13h3v2h-3Z";
    private const string Memory = "M2,7h20v9h-20Z M5,9v5h3v-5Z M10,9v5h4v-5Z M16,9v5h3v-5Z M5,17h2v3h-2Z M9,17h2v3h-2Z M13,17h2v3h-2Z M17,17h2v3h-2Z";

    private readonly SystemMetrics metrics = new();
    private readonly MetricTypeViewModel type;
    private readonly StreamGeometry icon;
    private readonly DispatcherTimer timer;
    private MetricViewModel metric;

    public SingleMetricViewModel(SingleMetricModel model)
    {
        // First throws if no entry of the settings list has this type.
        type = SingleMetricSettingsViewModel.Types.First(metricType => metricType.Type == model.Type);
        // Every type other than CpuUsage gets the Memory geometry.
        icon = StreamGeometry.Parse(model.Type == MetricType.CpuUsage ? Cpu : Memory);
        metric = Sample();
        timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Background, (_, _) => Metric = Sample());
        timer.Start();
    }

    public MetricViewModel Metric
    {
        get => metric;
        private set => SetProperty(ref metric, value);
    }

    public void Dispose() => timer.Stop();

    private MetricViewModel Sample()
    {
        var value = metrics.Sample(type.Type);
        // The sample is a fraction. For 0.25 the first number is 31.4 × 0.75 = 23.55 and the text
        // is the title followed by "25%", since the 0% format multiplies by 100. The tests compare
        // that number with the ring's StrokeDashOffset.
        return new MetricViewModel(icon, 31.4 * (1 - value), $"{type.Title} {value:0%}");
    }
}
