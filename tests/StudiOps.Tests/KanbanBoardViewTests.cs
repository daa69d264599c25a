/*
 * Headless tests of dragging and adding cards on KanbanBoardView with the seeded board. Each test
 * gets a fresh view and window from the constructor, and Board reads the KanbanBoardViewModel the
 * view supplies. Drag imitates a user: it presses on a card's border, moves with the left button
 * held onto the target column's list, releases there and lets the dispatcher settle. Assertions
 * compare card titles in column order.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.VisualTree;
using StudiOps.ViewModels;
using StudiOps.Views;
using Xunit;

namespace StudiOps.Tests;

public class KanbanBoardViewTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so each test starts from the seeded board.
    /// </summary>
    private readonly KanbanBoardView _view = new();
    private readonly Window _window;

    public KanbanBoardViewTests()
    {
        _window = TestApp.Show(_view);
    }

    /// <summary>
    /// The view sets its own data context; the tests never assign one.
    /// </summary>
    private KanbanBoardViewModel Board => (KanbanBoardViewModel)_view.DataContext!;

    /// <summary>
    /// Single throws if no column, or more than one, has the title.
    /// </summary>
    private KanbanColumn Column(string title) => Board.Columns.Single(c => c.Title == title);

    /// <summary>
    /// Presses on the card, moves the pointer onto the column's card list and releases it there.
    /// </summary>
    private void Drag(string card, string toColumn)
    {
        // Find takes the first visible match; the card border is found through its "kanban-card"
        // class and its card's title.
        var border = TestApp.Find<Border>(_view, b => b.Classes.Contains("kanban-card") && ((KanbanCard)b.DataContext!).Title == card);
        var list = TestApp.Find<ListBox>(_view, l => l.DataContext == Column(toColumn));
        // The drop point is the centre of the target column's ListBox.
        var to = TestApp.Centre(list, _window);

        _window.MouseDown(TestApp.Centre(border, _window), MouseButton.Left);
        // The move carries the held left button, so it counts as a drag rather than a hover.
        _window.MouseMove(to, RawInputModifiers.LeftMouseButton);
        _window.MouseUp(to, MouseButton.Left);
        TestApp.Settle(_window);
    }

    private static string[] Titles(KanbanColumn column) => column.Cards.Select(c => c.Title).ToArray();

    [AvaloniaFact]
    public void CardDroppedOnAnotherColumnMovesThere()
    {
        Drag("Design login screen", "Completed");

        Assert.Equal(new[] { "Hook up Supabase auth" }, Titles(Column("Up Next")));
        // A card from another column is appended after the existing cards.
        Assert.Equal(new[] { "Initial project setup", "Design login screen" }, Titles(Column("Completed")));
    }

    [AvaloniaFact]
    public void AddedCardIsAppendedAndCanBeDragged()
    {
        // The add button is searched only inside this column's border, so the card goes to For
        // review.
        var column = TestApp.Find<Border>(_view, b => b.Classes.Contains("kanban-column") && b.DataContext == Column("For review"));
        TestApp.Click(_window, TestApp.Find<Button>(column, b => b.Classes.Contains("add-card")));
        // New cards are titled "New card" and added at the end.
        Assert.Equal(new[] { "Refactor Kanban drag/drop", "New card" }, Titles(Column("For review")));

        // A card made at run time drags like a seeded one.
        Drag("New card", "Up Next");

        Assert.Equal(new[] { "Refactor Kanban drag/drop" }, Titles(Column("For review")));
        Assert.Equal("New card", Titles(Column("Up Next")).Last());
    }

    [AvaloniaFact]
    public void CardDroppedOnItsOwnColumnStaysPut()
    {
        Drag("Hook up Supabase auth", "Up Next");

        // Dropping a card on its own column leaves the order and count unchanged.
        Assert.Equal(new[] { "Design login screen", "Hook up Supabase auth" }, Titles(Column("Up Next")));
    }

    [AvaloniaFact]
    public void BoardAddCardCommandAddsToTheGivenColumnOnly()
    {
        // A null parameter adds no card.
        Board.AddCardCommand.Execute(null);
        Board.AddCardCommand.Execute(Column("Completed"));

        // Only the Completed count grows, by one.
        Assert.Equal(new[] { 2, 1, 2 }, Board.Columns.Select(c => c.Cards.Count).ToArray());
        Assert.Equal("New card", Titles(Column("Completed")).Last());
    }
}
