/*
 * Code-behind for the profile page; it only loads its markup.
 */
using Avalonia.Controls;

namespace StudiOps.Views;

public partial class ProfileView : UserControl
{
    public ProfileView()
    {
        InitializeComponent();
    }
}
