namespace uWidgets.Core.Interfaces;

/// <summary>
/// Reads and saves the settings of one widget of the layout.
/// </summary>
public interface IWidgetLayoutProvider
{
    /// <summary>
    /// This widget's settings, as its model.
    /// </summary>
    T Get<T>();

    /// <summary>
    /// Writes changed settings to the layout file and rebuilds the widget with them.
    /// </summary>
    void Save<T>(T settings);
}
