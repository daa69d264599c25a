using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Input;
using Avalonia.Threading;
using Avalonia.VisualTree;
using StudiOps.Views;

[assembly: AvaloniaTestApplication(typeof(StudiOps.Tests.TestApp))]

namespace StudiOps.Tests;

/// <summary>
/// Runs the real App headless, and helpers that start it and act on its windows as a user would.
/// </summary>
public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<DesktopApp>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    /// <summary>
    /// The App in a classic desktop lifetime, as the desktop program starts it; the headless
    /// platform would give it none.
    /// </summary>
    private sealed class DesktopApp : App
    {
        public override void RegisterServices()
        {
            ApplicationLifetime = new ClassicDesktopStyleApplicationLifetime { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            base.RegisterServices();
        }
    }

    /// <summary>
    /// Shows the main window that the App created in its desktop lifetime, as the program does.
    /// </summary>
    public static MainWindow Start()
    {
        var lifetime = (IClassicDesktopStyleApplicationLifetime)Application.Current!.ApplicationLifetime!;
        var window = (MainWindow)lifetime.MainWindow!;
        window.Show();
        Settle(window);
        return window;
    }

    public static Window Show(Control content)
    {
        var window = new Window { Width = 1000, Height = 700, Content = content };
        window.Show();
        Settle(window);
        return window;
    }

    public static void Settle(TopLevel window)
    {
        Dispatcher.UIThread.RunJobs();
        window.UpdateLayout();
        Dispatcher.UIThread.RunJobs();
    }

    public static Point Centre(Control control, TopLevel window) =>
        control.TranslatePoint(new Point(control.Bounds.Width / 2, control.Bounds.Height / 2), window)!.Value;

    public static void Click(TopLevel window, Control control)
    {
        var point = Centre(control, window);
        window.MouseDown(point, MouseButton.Left);
        window.MouseUp(point, MouseButton.Left);
        Settle(window);
    }

    public static T Find<T>(Visual root, System.Func<T, bool>? match = null) where T : Visual =>
        root.GetVisualDescendants().OfType<T>().First(c => c.IsEffectivelyVisible && (match == null || match(c)));

    public static bool Shows(Visual root, string text) =>
        root.GetVisualDescendants().OfType<TextBlock>().Any(t => t.Text == text && t.IsEffectivelyVisible);
}
