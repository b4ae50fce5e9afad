using Avalonia.Controls;
using Weather.ViewModels;

namespace Weather.Views.Controls;

public partial class ForecastWide : UserControl
{
    // Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
    public ForecastWide() => InitializeComponent();

    public ForecastWide(ForecastViewModel viewModel)
    {
        // Set before InitializeComponent so the compiled bindings resolve against the view model
        // from the start.
        DataContext = viewModel;
        InitializeComponent();
    }
}
