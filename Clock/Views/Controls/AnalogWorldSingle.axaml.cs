/*
 * Shows an analog clock by wrapping a clock model in a view model, which is disposed when the
 * control unloads.
 */
using Avalonia.Controls;
using Clock.ViewModels;
using Clock.Models;

namespace Clock.Views.Controls;

public partial class AnalogWorldSingle : UserControl
{
    public AnalogWorldSingle() : this(new ClockModel())
    {
    }

    public AnalogWorldSingle(ClockModel clockModel)
    {
        DataContext = new AnalogClockViewModel(clockModel);
        // The cast assumes DataContext still holds this view model when the control unloads.
        Unloaded += (_, _) =>
        {
            ((AnalogClockViewModel)DataContext).Dispose();
        };
        InitializeComponent();
    }
}
