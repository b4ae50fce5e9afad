using Avalonia.Controls;
using Clock.ViewModels;
using uWidgets.Core.Interfaces;

namespace Clock.Views.Settings;

public partial class WorldClockSettings : UserControl
{
	// Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
	public WorldClockSettings() => InitializeComponent();

	public WorldClockSettings(IWidgetLayoutProvider widgetLayoutProvider)
	{
		// Each page gets its own view model, set before the XAML loads.
		DataContext = new WorldClockSettingsViewModel(widgetLayoutProvider);
		InitializeComponent();
	}
}
