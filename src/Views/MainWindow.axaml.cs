/*
 * Avalonia main window whose constructor builds its content from the paired XAML markup.
 */
namespace StudiOps.Views {
    using Avalonia.Controls;

    public partial class MainWindow : Window {

        public MainWindow() {
            this.InitializeComponent();
        }
    }
}
