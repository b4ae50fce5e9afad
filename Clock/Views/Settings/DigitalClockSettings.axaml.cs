using Avalonia.Controls;
using Clock.ViewModels;
using uWidgets.Core.Interfaces;

namespace Clock.Views.Settings
{
    public partial class DigitalClockSettings : UserControl
    {
        // Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
        public DigitalClockSettings() => InitializeComponent();

        public DigitalClockSettings(IWidgetLayoutProvider widgetLayoutProvider)
        {
            // Must match the XAML's x:DataType, against which its compiled bindings are typed.
            DataContext = new AnalogClockSettingsViewModel(widgetLayoutProvider);
            InitializeComponent();
        }
    }
}
