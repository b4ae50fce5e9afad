/*
 * Presents one clock's settings as bindable properties over an immutable ClockModel read once from
 * the layout provider. Every setter builds a copy with one field changed and hands it to Save,
 * which stores it, keeps it as the current model and announces a change. The time zone is kept
 * only as an id, where null means the local zone, so UseLocalTimeZone, IsTimeZoneSelectable and
 * SelectedTimeZone all derive from that one field.
 */
using System;
using System.Collections.ObjectModel;
using Clock.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using uWidgets.Core.Interfaces;

namespace Clock.ViewModels;

/// <summary>
/// The settings of one clock; each change is saved through the layout provider.
/// </summary>
public class AnalogClockSettingsViewModel(IWidgetLayoutProvider widgetLayoutProvider) : ObservableObject
{
    private ClockModel model = widgetLayoutProvider.Get<ClockModel>();

    public bool ShowSeconds
    {
        get => model.ShowSeconds;
        set => Save(model with { ShowSeconds = value });
    }

    public bool ShowDate
    {
        get => model.ShowDate;
        set => Save(model with { ShowDate = value });
    }

    public bool Use24Hours
    {
        get => model.Use24Hours;
        set => Save(model with { Use24Hours = value });
    }

    public bool UseLocalTimeZone
    {
        get => model.TimeZone == null;
        // Turning local time off stores the local zone's own id, so the clock shows the same time
        // until another zone is picked.
        set => Save(model with { TimeZone = value ? null : TimeZoneInfo.Local.Id });
    }

    public bool IsTimeZoneSelectable => !UseLocalTimeZone;

    public ReadOnlyCollection<TimeZoneInfo> TimeZones { get; } = TimeZoneInfo.GetSystemTimeZones();

    public TimeZoneInfo? SelectedTimeZone
    {
        get => model.TimeZone == null ? null : TimeZoneInfo.FindSystemTimeZoneById(model.TimeZone);
        set
        {
            // The list clears its selection when the local time zone is chosen: that is no change.
            if (value != null)
            {
                Save(model with { TimeZone = value.Id });
            }
        }
    }

    private void Save(ClockModel changed)
    {
        // Records compare field by field, so setting a value the model already holds saves nothing
        // and raises no event.
        if (changed == model)
        {
            return;
        }

        widgetLayoutProvider.Save(model = changed);
        // An empty property name tells bindings that every property changed, which also refreshes
        // the derived IsTimeZoneSelectable and SelectedTimeZone.
        OnPropertyChanged(string.Empty);
    }
}
