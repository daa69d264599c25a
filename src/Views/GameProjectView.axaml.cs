/*
 * Avalonia user control whose constructor only loads its markup-defined layout.
 */
using Avalonia.Controls;

namespace StudiOps.Views;

public partial class GameProjectView : UserControl
{
    public GameProjectView()
    {
        // Builds the control's content from its paired XAML markup.
        InitializeComponent();
    }
}
