/*
 * Exposes a fixed greeting string and holds no other state.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace StudiOps.ViewModels;

public partial class MainViewModel : ObservableObject
{
    public string Greeting => "Welcome to Avalonia!";
}
