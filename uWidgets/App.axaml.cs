/*
 * Starts the desktop app by opening every widget of the user's layout file as its own window.
 * OpenWidgets accepts any layout path, and the tests call it with their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using uWidgets.Core.Models;
using uWidgets.Views;

namespace uWidgets;

public partial class App : Application
{
    public override void Initialize() => AvaloniaXamlLoader.Load(this);

    public override void OnFrameworkInitializationCompleted()
    {
        // Only a classic desktop lifetime opens windows; under any other lifetime no widget opens.
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime)
        {
            OpenWidgets(Layout.UserPath);
        }

        base.OnFrameworkInitializationCompleted();
    }

    /// <summary>
    /// Opens one window per widget of the layout file, which starts as a copy of the default layout.
    /// </summary>
    public static List<WidgetWindow> OpenWidgets(string layoutPath)
    {
        if (!File.Exists(layoutPath))
        {
            // Creates the folder first, because File.Copy fails when the target directory is
            // missing. A bare file name resolves against the working directory.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(layoutPath))!);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "layout.json"), layoutPath);
        }

        // Each window gets its position in the layout list, which it later uses to replace its own
        // entry when saving.
        var windows = Layout.Load(layoutPath).Select((widget, index) => new WidgetWindow(layoutPath, index, widget)).ToList();
        windows.ForEach(window => window.Show());
        return windows;
    }
}
