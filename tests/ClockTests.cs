/*
 * Headless UI tests for the clock widgets. Each test opens a widget by its layout type, reads the
 * shown texts and the hands' view models, and checks them against the current time in the expected
 * zone. The settings tests set view model properties directly, then check both the saved layout
 * file and the rebuilt window content. AssertHands allows a few degrees of drift, because it reads
 * the time after the hands were set.
 */
using System;
using System.IO;
using System.Linq;
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Clock.ViewModels;
using Clock.Views.Controls;
using Xunit;
using static uWidgets.Tests.Start;

namespace uWidgets.Tests;

public class ClockTests
{
    private static readonly TimeZoneInfo Tokyo = TimeZoneInfo.FindSystemTimeZoneById("Asia/Tokyo");

    /// <summary>
    /// Asserts that the hour, minute and second hands stand at the angles of the time now in the zone.
    /// </summary>
    private static ClockHandViewModel[] AssertHands(Visual view, TimeZoneInfo timeZone)
    {
        var time = TimeZoneInfo.ConvertTime(DateTimeOffset.UtcNow, timeZone).TimeOfDay;
        // Expects the hands in hour, minute, second order.
        var hands = Find<ClockHand>(view).Select(hand => (ClockHandViewModel)hand.DataContext!).ToArray();
        // Uses 30 degrees per hour on a 12-hour dial, 6 per minute and 6 per whole second. At
        // 3:15:30 that gives 97.75, 93 and 180.
        double[] expected = [time.TotalHours % 12 * 30, time.TotalMinutes % 60 * 6, time.Seconds * 6];
        for (var i = 0; i < 3; i++)
        {
            // Adding 540, taking modulo 360 and subtracting 180 gives the signed difference in the
            // range -180 to 180, so 359 against 1 counts as -2 and not 358. A tolerance of 6.5
            // covers about one second of the second hand's movement.
            Assert.InRange((hands[i].Angle - expected[i] + 540) % 360 - 180, -6.5, 6.5);
        }

        return hands;
    }

    [AvaloniaFact]
    public void AnalogIShowsTwelveNumbersALabelAndMovingHands()
    {
        var view = Open("AnalogI", out _).Content!;

        // Expects the twelve numerals, then the current culture's AM/PM designator.
        Assert.Equal([.. Enumerable.Range(1, 12).Select(n => n.ToString()), DateTime.Now.ToString("tt")], Texts((Visual)view));
        var hands = AssertHands((Visual)view, TimeZoneInfo.Local);
        Assert.True(hands[2].IsVisible);
        // Runs the UI loop for 1.1 s, so at least one second has passed and newly read hands no
        // longer equal the first ones.
        Dispatcher.UIThread.MainLoop(new System.Threading.CancellationTokenSource(1100).Token);
        Assert.NotEqual(hands, AssertHands((Visual)view, TimeZoneInfo.Local));
    }

    [AvaloniaFact]
    public void AnalogIIShowsTicksTheDateAndHands()
    {
        var view = (Visual)Open("AnalogII", out _).Content!;

        Assert.Equal([DateTime.Now.ToString("ddd d")], Texts(view));
        // Expects twelve Path shapes, one per tick.
        Assert.Equal(12, Find<Avalonia.Controls.Shapes.Path>(view).Length);
        // The second hand exists in AnalogII but is not visible.
        Assert.False(AssertHands(view, TimeZoneInfo.Local)[2].IsVisible);
    }

    [AvaloniaFact]
    public void AnalogIIIShowsFourNumbersTheDateAndHands()
    {
        var view = (Visual)Open("AnalogIII", out _).Content!;

        Assert.Equal(["3", "6", "9", "12", DateTime.Now.ToString("ddd d")], Texts(view));
        AssertHands(view, TimeZoneInfo.Local);
    }

    [AvaloniaFact]
    public void AnalogWorldSingleInAChosenZoneShowsItsNameTimeAndOffset()
    {
        var view = (Visual)Open("AnalogWorldSingle", out _).Content!;

        var now = TimeZoneInfo.ConvertTime(DateTimeOffset.UtcNow, Tokyo);
        // TimeSpan custom formats drop the sign, so the sign is added by hand. With a local offset
        // of UTC+2 the expected text is "+7:00".
        var offset = Tokyo.BaseUtcOffset - TimeZoneInfo.Local.GetUtcOffset(now);
        // Skips the first twelve texts and expects the date, the zone name, the 12-hour time and
        // the offset.
        Assert.Equal([now.ToString("ddd d"), "Tokyo", now.ToString("h:mm tt"), (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"h\:mm")], Texts(view)[12..]);
        AssertHands(view, Tokyo);
    }

    [AvaloniaFact]
    public void AnalogClockSettingsChooseSecondsAndTimeZone()
    {
        var window = Open("AnalogI", out var layoutPath);
        var settings = Settings<AnalogClockSettingsViewModel>(window);
        Assert.False(settings.IsTimeZoneSelectable);

        // The order matters here. UseLocalTimeZone = false first stores the local id, and
        // SelectedTimeZone then replaces it with Tokyo.
        settings.ShowSeconds = false;
        settings.UseLocalTimeZone = false;
        settings.SelectedTimeZone = Tokyo;

        Assert.True(settings.IsTimeZoneSelectable);
        Assert.Contains("\"timeZone\": \"Asia/Tokyo\"", File.ReadAllText(layoutPath));
        // Hiding seconds keeps the second hand's view model but makes it not visible.
        Assert.False(AssertHands((Visual)window.Content!, Tokyo)[2].IsVisible);
        settings.UseLocalTimeZone = true;
        // Choosing local time again clears the stored id, so SelectedTimeZone reads null.
        Assert.Null(settings.SelectedTimeZone);
        AssertHands((Visual)window.Content!, TimeZoneInfo.Local);
    }

    [AvaloniaFact]
    public void DigitalClockSettingsChooseDateHoursAndTimeZone()
    {
        var window = Open("AnalogWorldSingle", out var layoutPath);
        var settings = Settings<AnalogClockSettingsViewModel>(window);

        settings.ShowDate = false;
        settings.Use24Hours = true;

        Assert.Contains("\"use24Hours\": true", File.ReadAllText(layoutPath));
        // With the date hidden and 24-hour time on, the texts after the first twelve, minus the
        // last one, are the zone name and an HH:mm time.
        Assert.Equal(["Tokyo", TimeZoneInfo.ConvertTime(DateTime.UtcNow, Tokyo).ToString("HH:mm")], Texts((Visual)window.Content!)[12..^1]);
        settings.UseLocalTimeZone = true;
        // Under local time only twelve texts remain.
        Assert.Equal(12, Texts((Visual)window.Content!).Length);
    }

    [AvaloniaFact]
    public void WorldClockSettingsChooseTheFourZones()
    {
        var window = Open("WorldClock", out var layoutPath);
        var settings = Settings<WorldClockSettingsViewModel>(window);
        // Expects the English locale text.
        Assert.Equal("Time zone 2", settings.TimeZone2Title);

        settings.TimeZone2 = Tokyo;

        Assert.Contains("\"Asia/Tokyo\"", File.ReadAllText(layoutPath));
        var clocks = ((UniformGrid)window.Content!).Children;
        // The third text from the end of each clock is its zone name. Only the second slot
        // changed.
        Assert.Equal(["New York", "Tokyo", "Kolkata", "Sydney"], clocks.Select(clock => Texts(clock)[^3]));
        AssertHands(clocks[1], Tokyo);
    }
}
