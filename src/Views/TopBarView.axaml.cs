using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;

namespace StudiOps.Views;

public partial class TopBarView : UserControl
{
    /// <summary>
    /// The title bar of the chromeless main window: its buttons and drag act on the window that
    /// holds this bar.
    /// </summary>
    public TopBarView()
    {
        InitializeComponent();
    }

    private Window? HostWindow => TopLevel.GetTopLevel(this) as Window;

    private void Bar_PointerPressed(object? sender, PointerPressedEventArgs e)
    {
        if (e.GetCurrentPoint(this).Properties.IsLeftButtonPressed)
            HostWindow?.BeginMoveDrag(e);
    }

    private void Minimize_Click(object? sender, RoutedEventArgs e)
    {
        if (HostWindow is { } window)
            window.WindowState = WindowState.Minimized;
    }

    private void Maximize_Click(object? sender, RoutedEventArgs e)
    {
        if (HostWindow is { } window)
            window.WindowState = window.WindowState == WindowState.Maximized
                ? WindowState.Normal
                : WindowState.Maximized;
    }

    private void Close_Click(object? sender, RoutedEventArgs e)
    {
        HostWindow?.Close();
    }
}
