using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace uWidgets.Core.Models;

/// <summary>
/// One widget of the layout file: its kind, position, size and settings.
/// </summary>
public record WidgetLayout(string Type, int X, int Y, int Width, int Height, JsonElement Settings);

/// <summary>
/// The layout file, a JSON array of <see cref="WidgetLayout"/>.
/// </summary>
public static class Layout
{
    public static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web)
    {
        WriteIndented = true,
        Converters = { new JsonStringEnumConverter() },
    };

    /// <summary>
    /// The layout file's path: the UWIDGETS_LAYOUT setting, or layout.json in the user's configuration folder.
    /// </summary>
    public static string UserPath => Environment.GetEnvironmentVariable("UWIDGETS_LAYOUT") ??
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "uWidgets", "layout.json");

    public static List<WidgetLayout> Load(string path) =>
        JsonSerializer.Deserialize<List<WidgetLayout>>(File.ReadAllText(path), Options)!;

    public static void Save(string path, List<WidgetLayout> widgets) =>
        File.WriteAllText(path, JsonSerializer.Serialize(widgets, Options));
}
