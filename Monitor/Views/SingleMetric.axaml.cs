/*
 * Shows one metric, laying it out according to its height, and disposes the view model it created
 * once the control is unloaded.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Monitor.Models;
using Monitor.ViewModels;

namespace Monitor.Views;

public partial class SingleMetric : UserControl
{
    [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
    public SingleMetric() : this(new SingleMetricModel(MetricType.CpuUsage))
    {
    }

    public SingleMetric(SingleMetricModel model)
    {
        DataContext = new SingleMetricViewModel(model);
        SizeChanged += OnSizeChanged;
        Unloaded += OnUnloaded;
        InitializeComponent();
    }

    /// <summary>
    /// DataContext must still be the view model set in the constructor, because the disposal below
    /// casts it without a check.
    /// </summary>
    private void OnUnloaded(object? sender, RoutedEventArgs e)
    {
        SizeChanged -= OnSizeChanged;
        Unloaded -= OnUnloaded;
        ((SingleMetricViewModel)DataContext!).Dispose();
    }

    private void OnSizeChanged(object? sender, SizeChangedEventArgs e)
    {
        // A height under 100, such as 80, gives one row with the text hidden and a margin of 6. A
        // height of 100 or more puts the text in a second row with a margin of 12.
        var isSmall = e.NewSize.Height < 100;
        Grid.RowDefinitions = RowDefinitions.Parse(isSmall
            ? "*"
            : "*,*");
        Grid.SetRow(Text, isSmall
            ? 0
            : 1);
        Text.IsVisible = !isSmall;
        Margin = new Avalonia.Thickness(isSmall
            ? 6
            : 12);
    }
}
