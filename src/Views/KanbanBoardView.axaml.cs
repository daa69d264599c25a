/*
 * Lets the user drag a card from one board column and drop it on another. After each layout pass
 * the view walks its visual tree, giving drop handlers to list boxes named CardsListBox and press
 * handlers to Border elements with the card class. A press puts the card and its owning column
 * into a drag payload. Dropping it on a different column's list moves the card between the two
 * Cards collections.
 */
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using StudiOps.ViewModels;

namespace StudiOps.Views;

public partial class KanbanBoardView : UserControl
{
    /// <summary>
    /// Serves both as the payload key for the card and as the style class that marks card Borders
    /// in the template.
    /// </summary>
    private const string CardDataFormat = "kanban-card";
    private const string ColumnDataFormat = "kanban-column";

    public KanbanBoardView()
    {
        InitializeComponent();

        // Handlers are wired by walking the visual tree after each layout pass, so columns and
        // cards realized later (the board shown, a card added) get them too.
        LayoutUpdated += (_, _) =>
        {
            AttachDragDropHandlers(this);
        };
    }

    private async void Card_PointerPressed(object? sender, PointerPressedEventArgs e)
    {
        // Verify the primary mouse button is used to initiate the drag.
        if (!e.GetCurrentPoint(this).Properties.IsLeftButtonPressed)
            return;

        if (sender is not Control control)
            return;

        if (control.DataContext is not KanbanCard card)
            return;

        var column = FindColumnFromVisual(control);
        if (column == null)
            return;

        var data = new DataObject();
        data.Set(CardDataFormat, card);
        data.Set(ColumnDataFormat, column);

        // Only the Move effect is offered; the collections change in Cards_Drop on the target
        // list, not here.
        await DragDrop.DoDragDrop(e, data, DragDropEffects.Move);
    }

    private void AttachDragDropHandlers(Control parent)
    {
        // Cards list
        if (parent is ListBox listBox && listBox.Name == "CardsListBox")
        {
            // Removing first keeps each handler attached once across repeated walks.
            listBox.RemoveHandler(DragDrop.DropEvent, Cards_Drop);
            listBox.RemoveHandler(DragDrop.DragOverEvent, Cards_DragOver);
            listBox.AddHandler(DragDrop.DropEvent, Cards_Drop, RoutingStrategies.Bubble);
            listBox.AddHandler(DragDrop.DragOverEvent, Cards_DragOver, RoutingStrategies.Bubble);
        }

        // Card visuals inside the DataTemplate
        if (parent is Border border && border.Classes.Contains(CardDataFormat))
        {
            border.PointerPressed -= Card_PointerPressed;
            border.PointerPressed += Card_PointerPressed;
        }

        // Recursion covers the whole subtree on every layout pass.
        foreach (var child in parent.GetVisualChildren())
        {
            if (child is Control childControl)
            {
                AttachDragDropHandlers(childControl);
            }
        }
    }

    private void Cards_DragOver(object? sender, DragEventArgs e)
    {
        if (!e.Data.Contains(CardDataFormat))
            return;

        // Marking Move lets the list accept the drop; payloads without a card keep the default
        // effect.
        e.DragEffects = DragDropEffects.Move;
        e.Handled = true;
    }

    private void Cards_Drop(object? sender, DragEventArgs e)
    {
        if (!e.Data.Contains(CardDataFormat) || !e.Data.Contains(ColumnDataFormat))
            return;

        if (e.Data.Get(CardDataFormat) is not KanbanCard card ||
            e.Data.Get(ColumnDataFormat) is not KanbanColumn sourceColumn)
            return;

        if (sender is not ListBox listBox ||
            listBox.DataContext is not KanbanColumn targetColumn)
            return;

        // A drop on the card's own column returns without handling, so the card stays where it
        // was.
        if (ReferenceEquals(sourceColumn, targetColumn))
            return;

        // The card is added only if it was really removed, so a card missing from the source
        // column is never copied into the target.
        if (sourceColumn.Cards.Remove(card))
        {
            targetColumn.Cards.Add(card);
        }

        e.Handled = true;
    }

    /// <summary>
    /// Walks up from the pressed control to the first control whose DataContext is a KanbanColumn;
    /// returns null if there is none, and then no drag starts.
    /// </summary>
    private KanbanColumn? FindColumnFromVisual(Visual? start)
    {
        var current = start;
        while (current != null)
        {
            if (current is Control c && c.DataContext is KanbanColumn column)
                return column;

            current = current.Parent as Visual;
        }

        return null;
    }
}
