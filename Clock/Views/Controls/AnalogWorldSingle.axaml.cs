using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Clock.ViewModels;
using Clock.Models;

namespace Clock.Views.Controls;

public partial class AnalogWorldSingle : UserControl
{
    public AnalogWorldSingle() : this(new ClockModel(false, false, false, null))
    {
    }

    public AnalogWorldSingle(ClockModel clockModel)
    {
        DataContext = new AnalogClockViewModel(clockModel);
        Unloaded += (_, _) =>
        {
            ((AnalogClockViewModel)DataContext).Dispose();
        };
        InitializeComponent();
    }
}
