/*
 * Avalonia control that wraps a clock model in an analog clock view model as its data context.
 */
using Avalonia.Controls;

using Clock.Models;
using Clock.ViewModels;


namespace Clock.Views;

public partial class AnalogIII : UserControl
{
	public AnalogIII() : this(new ClockModel()) { }
	public AnalogIII(ClockModel clockModel)
	{
		DataContext = new AnalogClockViewModel(clockModel);
		// The cast throws if DataContext no longer holds that view model when the control unloads.
		Unloaded += (_, _) => ((AnalogClockViewModel)DataContext).Dispose();

		InitializeComponent();
	}
}
