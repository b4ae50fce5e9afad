using Avalonia.Controls;
using Weather.ViewModels;

namespace Weather.Views.Controls;

public partial class ForecastWide : UserControl
{
    public ForecastWide(ForecastViewModel viewModel)
    {
        // Set before InitializeComponent so the compiled bindings resolve against the view model
        // from the start.
        DataContext = viewModel;
        InitializeComponent();
    }
}
