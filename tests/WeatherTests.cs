/*
 * Headless tests for the weather widgets. They run against a local HTTP service that the static
 * constructor starts in-process and points the program at through environment variables. Each test
 * opens a widget, waits until its view model has a temperature, asks the same service for the
 * forecast, and checks texts, bar widths or gauge offsets against it. The settings test drives the
 * city search box and the unit choice, then reads the layout file back to check what was saved.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using uWidgets.Views;
using Weather.Models;
using Weather.Models.Geocoding;
using Weather.Services;
using Weather.ViewModels;
using Xunit;
using static uWidgets.Tests.Start;

namespace uWidgets.Tests;

public class WeatherTests
{
    // Starts the stand-in weather service of stubs/ on a free port of this machine, and points the program at it.
    static WeatherTests()
    {
        // Port 0 lets the system pick a free port. Only the number is kept, and the listener stops
        // at once.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
        listener.Stop();
        // Both variables hold the same address, so one service answers both city searches and
        // forecasts.
        Environment.SetEnvironmentVariable("UWIDGETS_GEOCODING_URL", url);
        Environment.SetEnvironmentVariable("UWIDGETS_FORECAST_URL", url);
        string[] args = ["--urls", url, "--Logging:LogLevel:Default=Warning"];
        // The service's entry point runs on a background thread, so it blocks neither the tests
        // nor process exit.
        new Thread(() => Assembly.Load("OpenMeteo").EntryPoint!.Invoke(null, [args])) { IsBackground = true }.Start();
        // Polls an empty city search every 50 ms until one completes without a fault, that is,
        // until the service answers. Task.Run keeps the call off the calling thread.
        while (!Task.Run(() => new OpenMeteoWeatherProvider().GetCitiesAsync("")).ContinueWith(search => search.IsCompletedSuccessfully).Result)
        {
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Opens the widget and waits for its forecast; returns the forecast that the service gives for its model.
    /// </summary>
    private static Forecast Load(WidgetWindow window, out Visual view)
    {
        view = (Visual)window.Content!;
        // A non-null Temperature is taken as the sign that the widget's forecast has arrived.
        WaitFor(() => ((ForecastViewModel)((Control)window.Content!).DataContext!).Temperature != null);
        // Asks for the model the window holds now, so after a settings change the forecast matches
        // the new city and unit.
        return Call(provider => provider.GetForecastAsync(window.Get<ForecastModel>()));
    }

    /// <summary>
    /// Calls the service away from the UI thread, which the test holds.
    /// </summary>
    private static T Call<T>(Func<OpenMeteoWeatherProvider, Task<T>> call) => Task.Run(() => call(new OpenMeteoWeatherProvider())).Result;

    /// <summary>
    /// Math.Round rounds halves to even, so 21.5 gives "22°" and 22.5 also gives "22°".
    /// </summary>
    private static string Degrees(double temperature) => $"{(int)Math.Round(temperature)}°";

    [AvaloniaFact]
    public void ForecastLargeShowsNowTheHoursAndTheDays()
    {
        var forecast = Load(Open("ForecastLarge", out _), out var view);

        var (now, daily) = (forecast.Current, forecast.Daily);
        var texts = Texts(view);
        // The first four texts are the city, the current temperature, the condition and the felt
        // temperature.
        Assert.Equal(["Cupertino", Degrees(now.Temperature), WeatherConditions.Text(now.WeatherCode), $"Feels like {Degrees(now.ApparentTemperature)}"], texts[..4]);
        Assert.Equal($"{now.Time:HH}:00", texts[4]);
        // Four header texts, two per hour for 24 hours and three per day for 7 days: 4 + 48 + 21 =
        // 73.
        Assert.Equal(4 + 24 * 2 + 7 * 3, texts.Length);
        Assert.Equal([daily.Time[6].ToString("ddd"), Degrees(daily.TemperatureMin[6]), Degrees(daily.TemperatureMax[6])], texts[^3..]);
        var (low, high) = (daily.TemperatureMin.Min(), daily.TemperatureMax.Max());
        var bar = Find<Grid>(view).First(grid => grid.ColumnDefinitions.Count == 3).ColumnDefinitions;
        // The first day's bar has three columns: the gap from the week's low to the day's low, the
        // day's range, and the gap from the day's high to the week's high. A week from 10 to 30
        // with a day from 15 to 25 gives 5, 10, 5.
        Assert.Equal([daily.TemperatureMin[0] - low, daily.TemperatureMax[0] - daily.TemperatureMin[0], high - daily.TemperatureMax[0]], bar.Select(column => column.Width.Value), (a, b) => Math.Abs(a - b) < 1e-9);
    }

    [AvaloniaFact]
    public void ForecastSmallShowsTheDayTemperatureRainAndHumidity()
    {
        var forecast = Load(Open("ForecastSmall", out _), out var view);

        // Rain is the first day's maximum precipitation probability, and humidity is the current
        // relative humidity.
        Assert.Equal([forecast.Current.Time.ToString("dddd"), Degrees(forecast.Current.Temperature), $"Rain {forecast.Daily.PrecipitationProbabilityMax[0]}%", $"Humidity {forecast.Current.RelativeHumidity}%"], Texts(view));
        Assert.NotNull(Find<PathIcon>(view).Single().Data);
    }

    [AvaloniaFact]
    public void ForecastTinyShowsTheTemperatureScaledToTheWidget()
    {
        var forecast = Load(Open("ForecastTiny", out _), out var view);

        Assert.Equal([Degrees(forecast.Current.Temperature)], Texts(view));
        // The Viewbox must span the view's full width, so the number scales with the widget.
        Assert.Equal(((Control)view).Bounds.Width, Find<Viewbox>(view).Single().Bounds.Width);
    }

    [AvaloniaFact]
    public void ForecastWideShowsTodayAndTheHours()
    {
        var forecast = Load(Open("ForecastWide", out _), out var view);

        var texts = Texts(view);
        Assert.Equal(["New York", Degrees(forecast.Current.Temperature), WeatherConditions.Text(forecast.Current.WeatherCode), $"H:{Degrees(forecast.Daily.TemperatureMax[0])} L:{Degrees(forecast.Daily.TemperatureMin[0])}"], texts[..4]);
        // Takes the first hourly entry with the current hour, which should be the first hour
        // shown.
        var hour = Array.FindIndex(forecast.Hourly.Time, time => time.Hour == forecast.Current.Time.Hour);
        Assert.Equal([$"{forecast.Current.Time:HH}:00", Degrees(forecast.Hourly.Temperature[hour])], texts[4..6]);
        // Four header texts plus a time and a temperature for each of 24 hours.
        Assert.Equal(4 + 24 * 2, texts.Length);
    }

    [AvaloniaFact]
    public void UVIndexShowsTodaysIndexOnTheGauge()
    {
        var forecast = Load(Open("UVIndex", out _), out var view);

        var uv = forecast.Daily.UvIndexMax[0];
        // The rounded index, then the two ends of the scale, 0 and 11.
        Assert.Equal([$"{Math.Round(uv)}", "0", "11"], Texts(view));
        // Expects the second Path's offset to be 21 × (1 − uv/11) to 6 decimal places, so a UV
        // index of 5.5 gives 10.5.
        Assert.Equal(21 * (1 - uv / 11), Find<Path>(view)[1].StrokeDashOffset, 6);
    }

    [AvaloniaFact]
    public void ForecastSettingsSearchACityAndChooseTheUnit()
    {
        var window = Open("ForecastWide", out var layoutPath);
        var panel = (Control)window.OpenSettings().Content!;
        var search = panel.GetLogicalDescendants().OfType<AutoCompleteBox>().Single();
        Assert.Equal("New York", search.Text);
        string[] Suggestions(string name)
        {
            // Clearing ItemsSource first means that waiting for it to be set again waits for this
            // search's results.
            search.ItemsSource = null;
            Find<TextBox>(search).Single().Text = name;
            WaitFor(() => search.ItemsSource != null);
            return search.ItemsSource!.Cast<City>().Select(city => city.DisplayName).ToArray();
        }

        // Expects exactly these two matches for "ber", in this order, and none for an unknown
        // name.
        Assert.Equal(["Berlin, Germany", "Bern, Switzerland"], Suggestions("ber"));
        Assert.Empty(Suggestions("Atlantis"));

        search.SelectedItem = new City("Oslo", 59.91273, 10.74609, "Norway");
        // The selection is followed by a LostFocus event, as when a user leaves the box.
        search.RaiseEvent(new RoutedEventArgs(InputElement.LostFocusEvent));
        var settings = (ForecastSettingsViewModel)panel.DataContext!;
        settings.SelectedTemperatureUnit = settings.TemperatureUnits[1];

        // OpenWidgets reads the layout file from disk, so this checks what was saved and not the
        // window's in-memory copy.
        Assert.Equal(new ForecastModel("Oslo", 59.91273, 10.74609, "fahrenheit"), App.OpenWidgets(layoutPath).First(w => w.Title == "ForecastWide").Get<ForecastModel>());
        var forecast = Load(window, out var view);
        Assert.Equal(["Oslo", Degrees(forecast.Current.Temperature)], Texts(view)[..2]);
        // The Fahrenheit reading must equal the Celsius one × 9/5 + 32 within 0.2, so 20 °C
        // matches 68 °F.
        Assert.Equal(forecast.Current.Temperature, Call(provider => provider.GetForecastAsync(new ForecastModel("Oslo", 59.91273, 10.74609, "celsius"))).Current.Temperature * 9 / 5 + 32, 0.2);
    }
}
