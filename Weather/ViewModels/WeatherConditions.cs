using System.Linq;
using Avalonia.Media;

namespace Weather.ViewModels;

/// <summary>
/// Condition text and icon for the WMO weather codes that the forecast service gives: one plain geometry per group of codes.
/// </summary>
public static class WeatherConditions
{
    private const string Cloud = "M6,15a4,4 0 0 1 -0.4,-7.98a6,6 0 0 1 11.4,1a3.5,3.5 0 0 1 0,6.98Z";
    private const string Rain = Cloud + " M7,17h2v5h-2Z M11,17h2v5h-2Z M15,17h2v5h-2Z";
    private const string Snow = Cloud + " M7,17h2v2h-2Z M11,19h2v2h-2Z M15,17h2v2h-2Z M9,21h2v2h-2Z M13,21h2v2h-2Z";

    private const string Sun = "M12,7a5,5 0 1 1 0,10a5,5 0 1 1 0,-10Z M11,1h2v4h-2Z M11,19h2v4h-2Z M1,11h4v2h-4Z M19,11h4v2h-4Z";

    // Each group holds the codes up to its first number; its icon is parsed once, and shared by all that show it.
    private static readonly (int LastCode, string Text, StreamGeometry Icon)[] Groups = new (int, string, string)[]
    {
        (0, "Clear", Sun),
        (3, "Cloudy", Cloud),
        (48, "Fog", "M3,7h18v2h-18Z M3,11h18v2h-18Z M3,15h18v2h-18Z"),
        (57, "Drizzle", Cloud + " M7,17h2v2h-2Z M11,19h2v2h-2Z M15,17h2v2h-2Z"),
        (67, "Rain", Rain),
        (77, "Snow", Snow),
        (82, "Showers", Rain),
        (86, "Snow showers", Snow),
        (99, "Thunderstorm", "M13,1L4,14h7l-2,9l11,-13h-7l2,-9Z"),
    }.Select(group => (group.Item1, group.Item2, StreamGeometry.Parse(group.Item3))).ToArray();

    public static string Text(int code) => Groups.First(group => code <= group.LastCode).Text;

    public static StreamGeometry Icon(int code) => Groups.First(group => code <= group.LastCode).Icon;
}
