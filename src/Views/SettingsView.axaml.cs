/*
 * Code-behind for the settings page; it only loads its markup.
 */
using Avalonia.Controls;

namespace StudiOps.Views;

public partial class SettingsView : UserControl
{
    public SettingsView()
    {
        InitializeComponent();
    }
}
