/*
 * A content control whose template is built in code: a DockPanel holding a title TextBlock and a
 * right-aligned presenter for the content, both bound to the control's own properties.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Templates;
using Avalonia.Layout;

namespace uWidgets.Views.Controls;

/// <summary>
/// A titled row of a settings panel: the title on the left, the control (its content) on the right.
/// </summary>
public class Setting : ContentControl
{
    /// <summary>
    /// A styled property, so the title can come from markup, styles or bindings.
    /// </summary>
    public static readonly StyledProperty<string?> TitleProperty =
        AvaloniaProperty.Register<Setting, string?>(nameof(Title));

    public Setting()
    {
        // DockPanel docks the title to the left by default and gives the last child the remaining
        // space. Registering the presenter as PART_ContentPresenter lets ContentControl find it.
        Template = new FuncControlTemplate<Setting>((setting, scope) => new DockPanel
        {
            Children =
            {
                new TextBlock { VerticalAlignment = VerticalAlignment.Center, [!TextBlock.TextProperty] = setting[!TitleProperty] },
                new ContentPresenter
                {
                    Name = "PART_ContentPresenter",
                    HorizontalAlignment = HorizontalAlignment.Right,
                    [!ContentPresenter.ContentProperty] = setting[!ContentProperty],
                }.RegisterInNameScope(scope),
            },
        });
    }

    public string? Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
}
