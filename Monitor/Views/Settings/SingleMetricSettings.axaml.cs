using uWidgets.Core.Interfaces;
using Monitor.ViewModels;
using Avalonia.Controls;

namespace Monitor.Views.Settings;

public partial class SingleMetricSettings : UserControl
{
    // Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
    public SingleMetricSettings() => InitializeComponent();

    public SingleMetricSettings(IWidgetLayoutProvider widgetLayoutProvider)
    {
        // Set before InitializeComponent so the ComboBox bindings find this view model when
        // loading.
        DataContext = new SingleMetricSettingsViewModel(widgetLayoutProvider);
        InitializeComponent();
    }
}
