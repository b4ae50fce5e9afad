// A stand-in for the Open-Meteo geocoding and forecast services, which can't be reached from these machines. It
// answers the two calls that the program makes, in the services' own request and response shapes: a city search by
// name prefix over cities.csv, and a forecast computed from the latitude, longitude, date and hour, in the unit asked.
// Start: dotnet run --project stubs/OpenMeteo -- --urls http://127.0.0.1:5080
using System.Globalization;

var app = WebApplication.Create(args);
var cities = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "cities.csv")).Select(line => line.Split(',')).ToArray();

app.MapGet("/v1/search", (string? name) =>
{
    var results = cities
        .Where(city => !string.IsNullOrEmpty(name) && city[0].StartsWith(name, StringComparison.OrdinalIgnoreCase))
        .Select(city => new { name = city[0], country = city[1], latitude = Number(city[2]), longitude = Number(city[3]) })
        .ToArray();
    return results.Length == 0 ? Results.Json(new { generationtime_ms = 0.1 }) : Results.Json(new { results, generationtime_ms = 0.1 });
});

app.MapGet("/v1/forecast", (double latitude, double longitude, string? current, string? hourly, string? daily, string? temperature_unit, int? forecast_days) =>
{
    // timezone=auto: the location's time, here its longitude's hour
    var offset = TimeSpan.FromHours(Math.Round(longitude / 15));
    var now = DateTime.UtcNow + offset;
    var today = now.Date;
    var hours = Enumerable.Range(0, (forecast_days ?? 7) * 24).Select(hour => today.AddHours(hour)).ToArray();
    var days = hours.Where(hour => hour.Hour == 0).ToArray();

    double Hourly(string variable, DateTime time)
    {
        var season = Math.Sign(latitude) * Math.Cos((time.DayOfYear - 200) * 2 * Math.PI / 365);
        var celsius = 28 - 0.45 * Math.Abs(latitude) + 9 * season + 5 * Math.Sin((time.Hour - 9) * Math.PI / 12);
        var code = new[] { 0, 1, 2, 3, 45, 51, 61, 63, 71, 80, 95 }[(int)Math.Abs(Math.Floor(latitude * 7 + longitude * 3 + time.DayOfYear + time.Hour / 6)) % 11];
        var sunHeight = Math.Cos((latitude - 23.44 * Math.Sin((time.DayOfYear - 81) * 2 * Math.PI / 365)) * Math.PI / 180);
        var temperature = temperature_unit == "fahrenheit" ? (Func<double, double>)(c => c * 9 / 5 + 32) : c => c;
        return variable switch
        {
            "temperature_2m" => Math.Round(temperature(celsius), 1),
            "apparent_temperature" => Math.Round(temperature(celsius - 2), 1),
            "relative_humidity_2m" => Math.Round(60 + 30 * Math.Sin(latitude + time.DayOfYear + time.Hour / 4.0)),
            "weather_code" => code,
            "precipitation_probability" => code > 50 ? 60 + code % 40 : code * 5 % 30,
            "uv_index" => Math.Round(Math.Max(0, 11 * sunHeight * Math.Sin((time.Hour - 6) * Math.PI / 12)), 1),
            _ => 0,
        };
    }

    // A day's value of a variable: the lowest (_min) or highest of its hours.
    double Daily(string variable, DateTime day)
    {
        var values = hours.Where(hour => hour.Date == day).Select(hour => Hourly(variable.Replace("_max", "").Replace("_min", ""), hour));
        return variable.EndsWith("_min") ? values.Min() : values.Max();
    }

    Dictionary<string, object> Series(string? variables, DateTime[] times, Func<string, DateTime, double> value, string format) =>
        (variables ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
            .ToDictionary(variable => variable, variable => (object)times.Select(time => value(variable, time)).ToArray())
            .Append(new("time", times.Select(time => time.ToString(format)).ToArray()))
            .ToDictionary();

    var currentTime = now.Date.AddHours(now.Hour).AddMinutes(now.Minute / 15 * 15);
    return Results.Json(new
    {
        latitude,
        longitude,
        utc_offset_seconds = offset.TotalSeconds,
        timezone = "GMT",
        current = (current ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
            .ToDictionary(variable => variable, variable => (object)Hourly(variable, currentTime))
            .Append(new("time", currentTime.ToString("yyyy-MM-ddTHH:mm")))
            .Append(new("interval", 900))
            .ToDictionary(),
        hourly = Series(hourly, hours, Hourly, "yyyy-MM-ddTHH:mm"),
        daily = Series(daily, days, Daily, "yyyy-MM-dd"),
    });
});

app.Run();

static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);
