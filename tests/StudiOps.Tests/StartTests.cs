/*
 * Checks the first screen after start: the sign-in texts show, and the module sidebar, though
 * present in the visual tree, is not effectively visible.
 */
using System.Linq;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using StudiOps.Views;
using Xunit;

namespace StudiOps.Tests;

public class StartTests
{
    [AvaloniaFact]
    public void MainWindowOpensOnTheSignInPageWithTheModuleAreaHidden()
    {
        var window = TestApp.Start();

        Assert.True(TestApp.Shows(window, "StudiOps"));
        Assert.True(TestApp.Shows(window, "Enter Email"));
        var modules = window.GetVisualDescendants().OfType<ModulesView>().Single();
        Assert.False(modules.IsEffectivelyVisible);
    }
}
