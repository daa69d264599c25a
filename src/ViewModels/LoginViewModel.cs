/*
 * Drives a two-step email-and-code sign-in screen by switching four phase flags that the view
 * binds to, with exactly one of them true at any point. SendCodeAsync moves from email entry
 * through a one-second sending phase to code entry. LoginAsync waits one second in the logging-in
 * phase, returns to email entry, then marks the main window's view model as logged in. Neither
 * step reads Email or Code.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia;

namespace StudiOps.ViewModels
{
    public partial class LoginViewModel : ObservableObject
    {
        [ObservableProperty]
        private string email = string.Empty;

        [ObservableProperty]
        private string code = string.Empty;

        [ObservableProperty]
        private bool isSendingCode;

        [ObservableProperty]
        private bool isEnteringEmail = true;

        [ObservableProperty]
        private bool isEnteringCode;

        [ObservableProperty]
        private bool isLoggingIn;

        public ICommand SendCodeCommand { get; }
        public ICommand LoginCommand { get; }

        public LoginViewModel()
        {
            // RelayCommand takes a synchronous action, so the async lambda starts the task and the
            // command returns before the delay ends.
            SendCodeCommand = new RelayCommand(async () => await SendCodeAsync(), CanSendCode);
            LoginCommand = new RelayCommand(async () => await LoginAsync(), CanLogin);
        }

        /// <summary>
        /// Both return true, so the commands stay enabled during each delay.
        /// </summary>
        private bool CanSendCode() => true;
        private bool CanLogin() => true;

        private async Task SendCodeAsync()
        {
            IsEnteringEmail = false;
            IsSendingCode = true;
            IsEnteringCode = false;
            IsLoggingIn = false;

            await Task.Delay(TimeSpan.FromSeconds(1));

            IsSendingCode = false;
            IsEnteringCode = true;
        }

        private async Task LoginAsync()
        {
            IsEnteringEmail = false;
            IsSendingCode = false;
            IsEnteringCode = false;
            IsLoggingIn = true;

            await Task.Delay(TimeSpan.FromSeconds(1));

            // The flags go back to email entry before the main window is notified, so a later
            // sign-in starts from the first step.
            IsEnteringEmail = true;
            IsSendingCode = false;
            IsEnteringCode = false;
            IsLoggingIn = false;

            // The main window is notified only when the app has a classic desktop lifetime and
            // that window's DataContext is a MainWindowViewModel. Otherwise login ends back at
            // email entry with nothing else changed.
            if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime lifetime)
            {
                if (lifetime.MainWindow?.DataContext is MainWindowViewModel vm)
                {
                    // Setting IsLoggedIn also clears IsNotLoggedIn, which hides the sign-in panel.
                    vm.IsLoggedIn = true;
                }
            }
        }
    }
}
