/*
 * Holds a named column that owns its observable card list and has a parameterless command that
 * appends a "New card" to that list.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace StudiOps.ViewModels
{
    public partial class KanbanColumn : ObservableObject
    {
        [ObservableProperty]
        private string title = string.Empty;

        public ObservableCollection<KanbanCard> Cards { get; } = new();

        public ICommand AddCardCommand { get; }

        public KanbanColumn()
        {
            // Created in the constructor because the lambda uses this instance's Cards.
            AddCardCommand = new RelayCommand(() =>
            {
                Cards.Add(new KanbanCard("New card"));
            });
        }
    }
}
