/*
 * Tracks sign-in state and which of nine navigation sections is selected in the main window. Each
 * section has a flag and a command. A command clears every flag through ResetSelected and then
 * sets its own, so only one flag is true after any click. Docs is the section selected on
 * construction. LoginViewModel sets IsLoggedIn after its login step, and views that need the
 * inverse bind to IsNotLoggedIn.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace StudiOps.ViewModels;

public partial class MainWindowViewModel : ObservableObject
{
    /// <summary>
    /// Starts true and follows IsLoggedIn as its negation.
    /// </summary>
    [ObservableProperty]
    private bool isNotLoggedIn = true;

    /// <summary>
    /// Changes reach IsNotLoggedIn through OnIsLoggedInChanged. The toolkit calls that hook only
    /// when the new value differs from the old one.
    /// </summary>
    [ObservableProperty]
    private bool isLoggedIn;

    partial void OnIsLoggedInChanged(bool value) => IsNotLoggedIn = !value;

    [ObservableProperty]
    private bool isChatSelected;

    [ObservableProperty]
    private bool isDocsSelected;

    [ObservableProperty]
    private bool isKanbanSelected;

    [ObservableProperty]
    private bool isCalendarSelected;

    [ObservableProperty]
    private bool isGameProjectSelected;

    [ObservableProperty]
    private bool isDiscordSelected;

    [ObservableProperty]
    private bool isInstallerSelected;

    [ObservableProperty]
    private bool isProfileSelected;

    [ObservableProperty]
    private bool isSettingsSelected;

    public ICommand ChatClicked { get; }
    public ICommand DocsClicked { get; }
    public ICommand KanbanClicked { get; }
    public ICommand CalendarClicked { get; }
    public ICommand GameProjectClicked { get; }
    public ICommand DiscordClicked { get; }
    public ICommand InstallerClicked { get; }
    public ICommand ProfileClicked { get; }
    public ICommand SettingsClicked { get; }

    public MainWindowViewModel()
    {
        // The fields already start false, so this leaves Docs as the only selected section.
        ResetSelected();
        IsDocsSelected = true;

        // Every command clears first and then sets its flag. Setting the flag before ResetSelected
        // would clear it again and leave nothing selected.
        ChatClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsChatSelected = true;
        });

        DocsClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsDocsSelected = true;
        });

        KanbanClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsKanbanSelected = true;
        });

        CalendarClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsCalendarSelected = true;
        });

        GameProjectClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsGameProjectSelected = true;
        });

        DiscordClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsDiscordSelected = true;
        });

        InstallerClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsInstallerSelected = true;
        });

        ProfileClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsProfileSelected = true;
        });

        SettingsClicked = new RelayCommand(() =>
        {
            ResetSelected();
            IsSettingsSelected = true;
        });
    }

    /// <summary>
    /// Covers all nine selection flags. A new section needs its flag added here as well as a
    /// command; otherwise its flag stays true after another section is chosen.
    /// </summary>
    private void ResetSelected()
    {
        IsChatSelected = false;
        IsDocsSelected = false;
        IsKanbanSelected = false;
        IsCalendarSelected = false;
        IsGameProjectSelected = false;
        IsDiscordSelected = false;
        IsInstallerSelected = false;
        IsProfileSelected = false;
        IsSettingsSelected = false;
    }
}
