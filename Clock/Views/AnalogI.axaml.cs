/*
 * Analog clock view that wraps a clock model in a view model, uses it as data context, and
 * disposes it on unload.
 */
using Avalonia.Controls;
using Clock.Models;
using Clock.ViewModels;

namespace Clock.Views;

public partial class AnalogI : UserControl
{
    public AnalogI() : this(new ClockModel())
    {
    }

    public AnalogI(ClockModel clockModel)
    {
        DataContext = new AnalogClockViewModel(clockModel);
        Unloaded += (_, _) => ((AnalogClockViewModel)DataContext).Dispose();
        InitializeComponent();
    }
}
