/*
 * Drives the full sign-in through the main window as a user would: type an email, send the code,
 * type a code and log in. The waits between steps use real time, and Settle then runs the queued
 * UI work, so the busy texts and the final switch to the module area can be checked.
 */
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using StudiOps.Views;
using Xunit;

namespace StudiOps.Tests;

public class SignInTests
{
    private static Button ButtonWith(Window window, string text) =>
        TestApp.Find<Button>(window, b => b.GetVisualDescendants().OfType<TextBlock>().Any(t => t.Text == text));

    [AvaloniaFact]
    public async Task SendCodeThenLoginShowsTheModuleAreaAndHidesTheSignInPage()
    {
        var window = TestApp.Start();

        // Clicking the field focuses it, so KeyTextInput types into it.
        TestApp.Click(window, TestApp.Find<TextBox>(window));
        window.KeyTextInput("ana@studio.dev");
        TestApp.Click(window, ButtonWith(window, "Send Code"));
        Assert.True(TestApp.Shows(window, "Sending code..."));

        // Real delay so the sending step can complete; Settle applies the resulting UI changes.
        await Task.Delay(1300);
        TestApp.Settle(window);
        Assert.False(TestApp.Shows(window, "Sending code..."));
        // After sending, the entered email is shown as text.
        Assert.True(TestApp.Shows(window, "ana@studio.dev"));

        // Find again takes the first visible TextBox, here the one receiving the code.
        TestApp.Click(window, TestApp.Find<TextBox>(window));
        window.KeyTextInput("123456");
        TestApp.Click(window, ButtonWith(window, "Login"));
        Assert.True(TestApp.Shows(window, "Logging In..."));

        await Task.Delay(1300);
        TestApp.Settle(window);
        Assert.True(window.GetVisualDescendants().OfType<ModulesView>().Single().IsEffectivelyVisible);
        Assert.True(window.GetVisualDescendants().OfType<DocsView>().Single().IsEffectivelyVisible);
        // The sign-in page stays in the tree but is hidden.
        Assert.False(window.GetVisualDescendants().OfType<LoginPage>().Single().IsEffectivelyVisible);
    }
}
