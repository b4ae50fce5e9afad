using Avalonia.Controls;
using Weather.ViewModels;

namespace Weather.Views.Controls
{
    public partial class ForecastLarge : UserControl
    {
        public ForecastLarge(ForecastViewModel viewModel)
        {
            // Set before InitializeComponent so bindings start with the view model.
            DataContext = viewModel;
            
            InitializeComponent();
        }
    }
}
