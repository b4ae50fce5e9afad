/*
 * Hosts one widget entry of the layout file as a window and acts as that widget's settings store.
 * Get deserializes the entry's settings. Save reads the whole file again, replaces only this
 * window's entry by index, writes the file back and rebuilds the content, so every save recreates
 * the widget view from the new settings. Settings panels receive the window itself as their
 * provider.
 */
using System.Text.Json;
using Avalonia;
using Avalonia.Controls;
using uWidgets.Core.Interfaces;
using uWidgets.Core.Models;

namespace uWidgets.Views;

/// <summary>
/// The window of one widget of the layout file. Its settings panel reads and saves through it.
/// </summary>
public class WidgetWindow : Window, IWidgetLayoutProvider
{
    private readonly string layoutPath;
    private readonly int index;
    private WidgetLayout widget;

    public WidgetWindow(string layoutPath, int index, WidgetLayout widget)
    {
        this.layoutPath = layoutPath;
        this.index = index;
        this.widget = widget;
        Title = widget.Type;
        // Position, size and title come from the layout entry. Save writes them back exactly as
        // they were loaded.
        Position = new PixelPoint(widget.X, widget.Y);
        Width = widget.Width;
        Height = widget.Height;
        var settings = new MenuItem { Header = "Settings" };
        settings.Click += (_, _) => OpenSettings();
        ContextMenu = new ContextMenu { Items = { settings } };
        Rebuild();
    }

    public Window OpenSettings()
    {
        var window = new Window
        {
            Title = $"{widget.Type} settings",
            Width = 360,
            Height = 300,
            Padding = new Thickness(12),
            Content = WidgetKinds.Table[widget.Type].Settings(this),
        };
        window.Show();
        return window;
    }

    public T Get<T>() => widget.Settings.Deserialize<T>(Layout.Options)!;

    public void Save<T>(T settings)
    {
        // Reloading first keeps other windows' saved changes, but the index must still point at
        // this widget in the file.
        var widgets = Layout.Load(layoutPath);
        // The widget field is updated as well, so later Get calls and rebuilds see the new
        // settings.
        widgets[index] = widget = widget with { Settings = JsonSerializer.SerializeToElement(settings, Layout.Options) };
        Layout.Save(layoutPath, widgets);
        Rebuild();
    }

    /// <summary>
    /// The Dictionary indexer throws KeyNotFoundException for a type that is not in the table.
    /// </summary>
    private void Rebuild() => Content = WidgetKinds.Table[widget.Type].View(this);
}
