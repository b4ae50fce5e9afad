using Avalonia.Controls;
using Clock.ViewModels;
using uWidgets.Core.Interfaces;

namespace Clock.Views.Settings;

public partial class WorldClockSettings : UserControl
{
	public WorldClockSettings(IWidgetLayoutProvider widgetLayoutProvider)
	{
		// Each page gets its own view model, set before the XAML loads.
		DataContext = new WorldClockSettingsViewModel(widgetLayoutProvider);
		InitializeComponent();
	}
}
