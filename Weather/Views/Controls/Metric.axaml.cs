/*
 * Resizes the control's margin from its smaller desired dimension on each size change, and
 * detaches both handlers once unloaded.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using System;

namespace Weather.Views.Controls;

public partial class Metric : UserControl
{
    public Metric()
    {
        SizeChanged += OnSizeChanged;
        Unloaded += OnUnloaded;

        InitializeComponent();
    }

    private void OnUnloaded(object? sender, RoutedEventArgs e)
    {
        SizeChanged -= OnSizeChanged;
        Unloaded -= OnUnloaded;
    }

    private void OnSizeChanged(object? sender, SizeChangedEventArgs e)
    {
        double side = Math.Min(DesiredSize.Width, DesiredSize.Height);
        // A 200-unit side gives a 20-unit margin, while any side below 150 gets a fixed 6.
        double margin = side >= 150 ? side * 0.1 : 6;
        Margin = new(margin, margin);
    }
}
