using Avalonia.Controls;

namespace StudiOps.Views;

public partial class ModulesView : UserControl
{
    /// <summary>
    /// The module sidebar: one button per page command of the main window's view model.
    /// </summary>
    public ModulesView()
    {
        InitializeComponent();
    }
}
