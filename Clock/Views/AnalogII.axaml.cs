/*
 * Shows an analog clock by binding a view model built from a clock model, and disposes that view
 * model once the control unloads.
 */
using Avalonia.Controls;
using Clock.Models;
using Clock.ViewModels;

namespace Clock.Views
{
    public partial class AnalogII : UserControl
    {
        public AnalogII() : this(new ClockModel()) { }

        public AnalogII(ClockModel clockModel)
        {
            DataContext = new AnalogClockViewModel(clockModel);
          
            // The cast expects DataContext to still hold the view model set above.
            Unloaded += (_, _) =>
            {
                ((AnalogClockViewModel)DataContext).Dispose();
            };
         
            InitializeComponent();
        }
    }
}
