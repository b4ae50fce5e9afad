using Avalonia.Controls;
using Weather.Models;
using Weather.ViewModels;

namespace Weather.Views;

public partial class UVIndex : UserControl
{
    public UVIndex() : this(new ForecastModel("Cupertino", 37.323, -122.0322, "celsius"))
    {
        // this needs to be here to use preview mode
    }

    public UVIndex(ForecastModel model)
    {
        // Set before InitializeComponent so the Metric's UvIndex binding finds it on load.
        DataContext = new ForecastViewModel(model);
        
        InitializeComponent();
    }
}
