using Avalonia.Controls;
using Avalonia.Layout;
using Weather.ViewModels;

namespace Weather.Views.Controls;

public partial class ForecastTiny : UserControl
{
    /// <summary>
    /// Shows only Temperature, which a Viewbox scales to fill the control.
    /// </summary>
    public ForecastTiny(ForecastViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
