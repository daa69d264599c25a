/*
 * Builds the board's starting state: three seeded columns with starter cards, plus a command that
 * appends a placeholder card to the column passed as its parameter. Columns and each column's
 * Cards are observable collections, so additions reach bound views without extra notification.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;

namespace StudiOps.ViewModels
{
    public class KanbanBoardViewModel : ObservableObject
    {
        public ObservableCollection<KanbanColumn> Columns { get; set; } = new();
        public ICommand AddCardCommand { get; }

        public KanbanBoardViewModel()
        {
            // Seed a few example columns/cards
            Columns.Add(new KanbanColumn
            {
                Title = "Up Next",
                Cards =
                {
                    new KanbanCard { Title = "Design login screen" },
                    new KanbanCard { Title = "Hook up Supabase auth" },
                }
            });

            // Cards = { ... } adds items to the collection that Cards already holds instead of
            // replacing it, which is why a get-only Cards works here.
            Columns.Add(new KanbanColumn
            {
                Title = "For review",
                Cards =
                {
                    new KanbanCard { Title = "Refactor Kanban drag/drop" },
                }
            });

            Columns.Add(new KanbanColumn
            {
                Title = "Completed",
                Cards =
                {
                    new KanbanCard { Title = "Initial project setup" },
                }
            });

            // The target column comes in as the command parameter, and a null parameter is
            // silently ignored.
            AddCardCommand = new RelayCommand<KanbanColumn>(column =>
            {
                if (column != null)
                {
                    column.Cards.Add(new KanbanCard { Title = "New card" });
                }
            });
        }
    }
}
