using uWidgets.Core.Interfaces;
using Avalonia.Controls;
using Clock.ViewModels;
namespace Clock.Views.Settings;

/// <summary>
/// Interaction logic for AnalogClockSettings.axaml
/// </summary>
public partial class AnalogClockSettings : UserControl
{
    // Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
    public AnalogClockSettings() => InitializeComponent();

    public AnalogClockSettings(IWidgetLayoutProvider widgetLayoutProvider)
    {
        // Each panel creates its own view model, the type the XAML's compiled bindings expect.
        DataContext = new AnalogClockSettingsViewModel(widgetLayoutProvider);
        InitializeComponent();
    }
}
