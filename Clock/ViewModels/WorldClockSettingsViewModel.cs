/*
 * Presents the four zones of a world clock as four numbered properties over a WorldClockModel read
 * once from the layout provider. Each property forwards to Get or Set with its slot index, 0 to 3.
 * Set copies the id array, replaces one slot, saves a new model and keeps it as the current one.
 * The titles only append the slot number to the localized label.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Clock.Locales;
using Clock.Models;
using uWidgets.Core.Interfaces;

namespace Clock.ViewModels;

/// <summary>
/// The four time zones of the world clock; each change is saved through the layout provider.
/// </summary>
public class WorldClockSettingsViewModel(IWidgetLayoutProvider widgetLayoutProvider)
{
    private WorldClockModel model = widgetLayoutProvider.Get<WorldClockModel>();

    public ReadOnlyCollection<TimeZoneInfo> TimeZones { get; } = TimeZoneInfo.GetSystemTimeZones();

    public TimeZoneInfo? TimeZone1 { get => Get(0); set => Set(0, value); }

    public TimeZoneInfo? TimeZone2 { get => Get(1); set => Set(1, value); }

    public TimeZoneInfo? TimeZone3 { get => Get(2); set => Set(2, value); }

    public TimeZoneInfo? TimeZone4 { get => Get(3); set => Set(3, value); }

    public string TimeZone1Title => $"{Locale.Clock_TimeZone} 1";

    public string TimeZone2Title => $"{Locale.Clock_TimeZone} 2";

    public string TimeZone3Title => $"{Locale.Clock_TimeZone} 3";

    public string TimeZone4Title => $"{Locale.Clock_TimeZone} 4";

    /// <summary>
    /// Expects at least four ids in the model; an id the system does not know makes
    /// FindSystemTimeZoneById throw.
    /// </summary>
    private TimeZoneInfo Get(int index) => TimeZoneInfo.FindSystemTimeZoneById(model.TimeZones[index]);

    private void Set(int index, TimeZoneInfo? timeZone)
    {
        // A null choice, such as a cleared list selection, or the zone already in that slot, saves
        // nothing.
        if (timeZone == null || timeZone.Id == model.TimeZones[index])
        {
            return;
        }

        // ToArray makes a new array, so the model saved before is left as it was.
        var timeZones = model.TimeZones.ToArray();
        timeZones[index] = timeZone.Id;
        widgetLayoutProvider.Save(model = new WorldClockModel(timeZones));
    }
}
