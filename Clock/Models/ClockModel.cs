namespace Clock.Models;

/// <summary>
/// Settings of a clock. A null <paramref name="TimeZone"/> (a system time zone id) is the local time zone.
/// </summary>
public record ClockModel(bool ShowSeconds = false, bool ShowDate = false, bool Use24Hours = false, string? TimeZone = null);

/// <summary>
/// Settings of the world clock: the ids of its four time zones.
/// </summary>
public record WorldClockModel(string[] TimeZones);
