/*
 * Avalonia user control whose constructor only loads its XAML markup.
 */
using Avalonia.Controls;

namespace StudiOps.Views;

public partial class DiscordView : UserControl
{
    public DiscordView()
    {
        // Builds the child controls declared in this view's XAML.
        InitializeComponent();
    }
}
