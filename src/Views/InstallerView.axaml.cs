/*
 * Avalonia user control code-behind whose constructor only builds the XAML-defined layout.
 */
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Styling;

namespace StudiOps.Views;

public partial class InstallerView : UserControl
{
    public InstallerView()
    {
        InitializeComponent();
    }
}
