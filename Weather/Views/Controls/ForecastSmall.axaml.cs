using Avalonia.Controls;
using Weather.ViewModels;

namespace Weather.Views.Controls;

public partial class ForecastSmall : UserControl
{
    // Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
    public ForecastSmall() => InitializeComponent();

    /// <summary>
    /// Markup bindings are compiled against ForecastViewModel: Day, Temperature, Icon, RainChance,
    /// Humidity.
    /// </summary>
    public ForecastSmall(ForecastViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
