/*
 * Draws one clock hand as a rounded line from the centre of a fixed 1000 by 1000 area. It reads
 * angle, length, thickness and visibility from the ClockHandViewModel in its DataContext, and it
 * redraws whenever that context is replaced.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Clock.ViewModels;

namespace Clock.Views.Controls;

/// <summary>
/// Draws the hand that is its DataContext on the 1000 x 1000 dial, turned to the hand's angle.
/// </summary>
public class ClockHand : Control
{
    public ClockHand()
    {
        Width = 1000;
        Height = 1000;
    }

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        InvalidateVisual();
    }

    public override void Render(DrawingContext context)
    {
        // Nothing is drawn for a hidden hand or for any other kind of context.
        if (DataContext is not ClockHandViewModel { IsVisible: true } hand)
        {
            return;
        }

        // Converts degrees to radians. An angle of 0 points up and angles turn clockwise, so 90
        // with a length of 400 puts the tip at (900, 500).
        var angle = hand.Angle * Math.PI / 180;
        var tip = new Point(500 + hand.Length * Math.Sin(angle), 500 - hand.Length * Math.Cos(angle));
        var brush = this.FindResource(ActualThemeVariant, "SystemControlForegroundBaseHighBrush") as IBrush;
        context.DrawLine(new Pen(brush, hand.Thickness, lineCap: PenLineCap.Round), new Point(500, 500), tip);
    }
}
