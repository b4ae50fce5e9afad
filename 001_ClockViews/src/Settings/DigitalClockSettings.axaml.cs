using Avalonia.Controls;
using Clock.ViewModels;
using uWidgets.Core;
using uWidgets.Core.Interfaces;

namespace Clock.Views.Settings
{
    public partial class DigitalClockSettings : UserControl
    {
        public DigitalClockSettings(IWidgetLayoutProvider widgetLayoutProvider)
        {
            // Must match the XAML's x:DataType, against which its compiled bindings are typed.
            DataContext = new AnalogClockSettingsViewModel(widgetLayoutProvider);
            InitializeComponent();
        }
    }
}
