using System;
using System.IO;
using System.Linq;
using System.Threading;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Clock.Models;
using uWidgets;
using uWidgets.Views;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(uWidgets.Tests.Start))]
// The tests pump the one UI thread while they wait, so that another test must not run inside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace uWidgets.Tests;

public class Start
{
    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    /// <summary>
    /// Starts the program on a new layout file, a copy of the default one, and returns the window of the widget kind asked.
    /// </summary>
    public static WidgetWindow Open(string kind, out string layoutPath)
    {
        layoutPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        return App.OpenWidgets(layoutPath).First(window => window.Title == kind);
    }

    /// <summary>
    /// The view model of the settings panel that the widget's context menu opens.
    /// </summary>
    public static T Settings<T>(WidgetWindow window) => (T)((Control)window.OpenSettings().Content!).DataContext!;

    /// <summary>
    /// The controls of a type that the view shows, once its layout has run.
    /// </summary>
    public static T[] Find<T>(Visual view) where T : Visual
    {
        Dispatcher.UIThread.RunJobs();
        return view.GetVisualDescendants().OfType<T>().Where(control => control.IsEffectivelyVisible).ToArray();
    }

    public static void WaitFor(Func<bool> condition)
    {
        for (var deadline = DateTime.UtcNow.AddSeconds(10); !condition() && DateTime.UtcNow < deadline;)
        {
            Dispatcher.UIThread.MainLoop(new CancellationTokenSource(20).Token);
        }

        Assert.True(condition());
    }

    public static string[] Texts(Visual view) => Find<TextBlock>(view).Select(text => text.Text ?? "").ToArray();

    [AvaloniaFact]
    public void ASavedSettingIsWrittenToTheLayoutAndReadByANewStart()
    {
        var window = Open("AnalogI", out var layoutPath);

        window.Save(new ClockModel(ShowDate: true, TimeZone: "Asia/Tokyo"));

        Assert.Contains("\"timeZone\": \"Asia/Tokyo\"", File.ReadAllText(layoutPath));
        var restarted = App.OpenWidgets(layoutPath);
        Assert.Equal(WidgetKinds.Table.Keys, restarted.Select(w => w.Title));
        Assert.Equal(new ClockModel(ShowDate: true, TimeZone: "Asia/Tokyo"), restarted[0].Get<ClockModel>());
    }
}
