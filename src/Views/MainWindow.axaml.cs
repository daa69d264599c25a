namespace StudiOps.Views {
    using global::Avalonia.Controls;

    public partial class MainWindow : global::Avalonia.Controls.Window {

        /// <summary>
        /// Builds the XAML tree: top bar, then sign-in panel or work area.
        /// </summary>
        public MainWindow() {
            // Passing true also attaches DevTools in debug builds.
            this.InitializeComponent(true);
        }
    }
}
