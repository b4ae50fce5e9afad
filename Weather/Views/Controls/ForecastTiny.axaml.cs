using Avalonia.Controls;
using Weather.ViewModels;

namespace Weather.Views.Controls;

public partial class ForecastTiny : UserControl
{
    // Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
    public ForecastTiny() => InitializeComponent();

    /// <summary>
    /// Shows only Temperature, which a Viewbox scales to fill the control.
    /// </summary>
    public ForecastTiny(ForecastViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
