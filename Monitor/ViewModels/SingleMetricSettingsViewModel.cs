/*
 * Reads which metric the gauge shows from the widget's layout settings, offers the two choices,
 * and saves a new model through the layout provider when a different type is picked.
 */
using System.Linq;
using Monitor.Models;
using uWidgets.Core.Interfaces;

namespace Monitor.ViewModels;

/// <summary>
/// The metric that the gauge shows; a change is saved through the layout provider.
/// </summary>
public class SingleMetricSettingsViewModel(IWidgetLayoutProvider widgetLayoutProvider)
{
    public static readonly MetricTypeViewModel[] Types = [new(MetricType.CpuUsage, "CPU"), new(MetricType.MemoryUsage, "Memory")];

    private SingleMetricModel model = widgetLayoutProvider.Get<SingleMetricModel>();

    public MetricTypeViewModel[] MetricTypes => Types;

    public MetricTypeViewModel SelectedMetricType
    {
        // Types lists both MetricType values, so First always finds a match.
        get => Types.First(type => type.Type == model.Type);
        set
        {
            // Picking the type already shown saves nothing, so the layout isn't written again.
            if (value.Type != model.Type)
            {
                widgetLayoutProvider.Save(model = new SingleMetricModel(value.Type));
            }
        }
    }
}
