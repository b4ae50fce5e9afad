using Avalonia.Controls;
using Weather.ViewModels;

namespace Weather.Views.Controls;

public partial class ForecastSmall : UserControl
{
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
