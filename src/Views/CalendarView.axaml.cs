/*
 * Loads the calendar control's XAML layout and gives each instance its own new view model.
 */
using Avalonia.Controls;
using StudiOps.ViewModels;

namespace StudiOps.Views;

public partial class CalendarView : UserControl
{
    public CalendarView()
    {
        InitializeComponent();
        DataContext = new CalendarViewModel();
    }
}
