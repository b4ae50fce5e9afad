using System;
using System.Globalization;
using Avalonia.Threading;
using Clock.Models;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Clock.ViewModels;

/// <summary>
/// One hand of the 1000 x 1000 dial: its angle in degrees clockwise from 12, its length and thickness.
/// </summary>
public record ClockHandViewModel(double Angle, double Length, double Thickness, bool IsVisible);

/// <summary>
/// The time now in the model's time zone, as the clock views show it, renewed every second until disposed.
/// </summary>
public class AnalogClockViewModel : ObservableObject, IDisposable
{
    private readonly ClockModel model;
    private readonly TimeZoneInfo timeZone;
    private readonly DispatcherTimer timer;
    private DateTimeOffset now;

    public AnalogClockViewModel(ClockModel model)
    {
        this.model = model;
        timeZone = model.TimeZone == null ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(model.TimeZone);
        now = TimeZoneInfo.ConvertTime(DateTimeOffset.UtcNow, timeZone);
        timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Background, (_, _) =>
        {
            now = TimeZoneInfo.ConvertTime(DateTimeOffset.UtcNow, timeZone);
            OnPropertyChanged(string.Empty);
        });
        timer.Start();
    }

    public string Label => now.ToString("tt", CultureInfo.InvariantCulture);

    public string Date => now.ToString("ddd d");

    public ClockHandViewModel HourHand => new(now.Hour % 12 * 30 + now.Minute * 0.5, 260, 40, true);

    public ClockHandViewModel MinuteHand => new(now.Minute * 6 + now.Second * 0.1, 400, 30, true);

    public ClockHandViewModel SecondHand => new(now.Second * 6, 430, 10, model.ShowSeconds);

    public bool ShowDate => model.ShowDate;

    public bool IsWorldClock => model.TimeZone != null;

    public string TimeZoneName => timeZone.Id[(timeZone.Id.LastIndexOf('/') + 1)..].Replace('_', ' ');

    public string Time => now.ToString(model.Use24Hours ? "HH:mm" : "h:mm tt", CultureInfo.InvariantCulture);

    /// <summary>
    /// The time zone's offset from local time, such as +9:00 or -5:30.
    /// </summary>
    public string Offset
    {
        get
        {
            var offset = now.Offset - TimeZoneInfo.Local.GetUtcOffset(now);
            return (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"h\:mm");
        }
    }

    public void Dispose() => timer.Stop();
}
