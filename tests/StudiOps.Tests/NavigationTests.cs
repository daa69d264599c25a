/*
 * Headless tests that signing in shows the sidebar and that every sidebar button brings up its
 * page alone. SignedIn starts the real main window and sets the view model's IsLoggedIn directly,
 * skipping the sign-in steps. ShownPages counts only effectively visible module pages, so pages
 * kept in the tree but hidden are ignored. Open clicks the sidebar button whose content equals the
 * module name.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media.Imaging;
using Avalonia.VisualTree;
using StudiOps.ViewModels;
using StudiOps.Views;
using Xunit;

namespace StudiOps.Tests;

public class NavigationTests
{
    /// <summary>
    /// Sidebar button text paired with the page type it must show, clicked in this order.
    /// </summary>
    private static readonly (string Button, Type Page)[] Modules =
    {
        ("Chat", typeof(ChatView)), ("Docs", typeof(DocsView)), ("Kanban", typeof(KanbanBoardView)),
        ("Calendar", typeof(CalendarView)), ("Game", typeof(GameProjectView)), ("Discord", typeof(DiscordView)),
        ("Installer", typeof(InstallerView)), ("Profile", typeof(ProfileView)), ("Settings", typeof(SettingsView)),
    };

    private static MainWindow SignedIn()
    {
        var window = TestApp.Start();
        ((MainWindowViewModel)window.DataContext!).IsLoggedIn = true;
        // Settle lets the visibility bindings react before the test looks at the tree.
        TestApp.Settle(window);
        return window;
    }

    private static Control[] ShownPages(MainWindow window) =>
        window.GetVisualDescendants().OfType<UserControl>()
            .Where(c => Modules.Any(m => m.Page == c.GetType()) && c.IsEffectivelyVisible)
            .ToArray<Control>();

    private static void Open(MainWindow window, string module)
    {
        var sidebar = window.GetVisualDescendants().OfType<ModulesView>().Single();
        // Buttons are matched by string content, so a button with non-text content never matches.
        TestApp.Click(window, TestApp.Find<Button>(sidebar, b => (string?)b.Content == module));
    }

    [AvaloniaFact]
    public void EachSidebarButtonShowsItsPageAndOnlyItsPage()
    {
        var window = SignedIn();
        var sidebar = window.GetVisualDescendants().OfType<ModulesView>().Single();
        // The Docs page is shown right after sign-in, before any click.
        Assert.IsType<DocsView>(Assert.Single(ShownPages(window)));

        foreach (var (button, page) in Modules)
        {
            Open(window, button);

            Assert.IsType(page, Assert.Single(ShownPages(window)));
            var marked = sidebar.GetVisualDescendants().OfType<Button>().Where(b => b.Classes.Contains("selected"));
            // Exactly one sidebar button carries the "selected" class: the one just clicked.
            Assert.Equal(button, Assert.Single(marked).Content);
        }
    }

    [AvaloniaTheory]
    [InlineData("Chat", "model-launch")]
    [InlineData("Game", "Forage Friends")]
    [InlineData("Installer", "Installation Steps")]
    [InlineData("Profile", "Profile")]
    [InlineData("Settings", "Settings")]
    public void PageShowsItsMarkup(string module, string text)
    {
        var window = SignedIn();

        Open(window, module);

        // Only visible TextBlocks count, so text must be on screen.
        Assert.True(TestApp.Shows(ShownPages(window).Single(), text));
    }

    [AvaloniaFact]
    public void DiscordPageShowsItsImage()
    {
        var window = SignedIn();

        Open(window, "Discord");

        var image = TestApp.Find<Image>(ShownPages(window).Single());
        // The image must have loaded into a Bitmap, not just be present.
        Assert.IsType<Bitmap>(image.Source);
    }
}
