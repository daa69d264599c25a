/*
 * Avalonia user control whose constructor only loads its XAML markup.
 */
using Avalonia.Controls;

namespace StudiOps.Views;

public partial class DocsView : UserControl
{
    public DocsView()
    {
        // Builds the child controls declared in this view's XAML.
        InitializeComponent();
    }
}
