using Avalonia.Controls;
using Weather.ViewModels;

namespace Weather.Views.Controls
{
    public partial class ForecastLarge : UserControl
    {
        // Avalonia 11.3's XAML compiler needs a public parameterless constructor; the start uses the other.
        public ForecastLarge() => InitializeComponent();

        public ForecastLarge(ForecastViewModel viewModel)
        {
            // Set before InitializeComponent so bindings start with the view model.
            DataContext = viewModel;
            
            InitializeComponent();
        }
    }
}
