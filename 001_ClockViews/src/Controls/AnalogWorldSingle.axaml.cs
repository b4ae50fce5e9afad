using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Clock.ViewModels;
using Clock.Models;

namespace Clock.Views.Controls;

public class AnalogWorldSingle : UserControl
{
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator",
        "11.1.3.0")]
    internal Canvas Numbers;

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

    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator",
        "11.1.3.0")]
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {

            AvaloniaXamlLoader.Load(this);
        }

        var nameScoped = this.FindNameScope();
        Numbers = nameScoped?.Find<Canvas>("Numbers");
    }
}
