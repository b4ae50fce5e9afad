/*
 * Avalonia Viewbox control whose constructor loads its XAML markup through InitializeComponent.
 */
using Avalonia.Controls;

namespace Monitor.Views.Controls;

public partial class Metric : Viewbox {
	public Metric() => InitializeComponent();
}
