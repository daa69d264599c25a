/*
 * Holds one card with an observable title, which starts empty unless the constructor is given one.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace StudiOps.ViewModels
{
    public partial class KanbanCard : ObservableObject
    {
        [ObservableProperty]
        private string title;

        public KanbanCard()
        {
            title = string.Empty;
        }

        public KanbanCard(string title)
        {
            this.title = title;
        }
    }
}
