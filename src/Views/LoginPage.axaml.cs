/*
 * Login view: loads its XAML layout, then binds a new LoginViewModel.
 */
using Avalonia.Controls;
using StudiOps.ViewModels;

namespace StudiOps.Views
{
    public partial class LoginPage : UserControl
    {
        public LoginPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model.
            DataContext = new LoginViewModel();
        }
    }
}
