/*
 * Loads a canvas document from an embedded app asset, parses it with Newtonsoft.Json into an
 * ObsidianCanvas and makes that model the DataContext. The pointer handlers then change the
 * model's offsets and zoom directly. A middle-button press starts panning and records the pointer
 * position, each move adds the pointer delta to the offsets, and the middle-button release ends
 * panning. The wheel changes zoom when Control is held and otherwise scrolls vertically.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Platform;
using Avalonia;
using Newtonsoft.Json;
using StudiOps.Models;
using System;
using System.IO;
namespace StudiOps.Views;

public partial class CanvasView : UserControl
{
    /// <summary>
    /// True only between a middle-button press and its release, so pointer moves outside that span
    /// change nothing.
    /// </summary>
    private bool _isMiddlePanning;
    /// <summary>
    /// Position relative to this control; each move measures its delta from here and then replaces
    /// it, so the offsets grow step by step.
    /// </summary>
    private Point _lastPointer;

    public CanvasView()
    {
        InitializeComponent();
        LoadCanvasFromAssets();
     
    }

    private void LoadCanvasFromAssets()
    {
        // Any exception while opening, reading or parsing is caught, so the view still constructs
        // with its DataContext left as it was.
        try
        {
            // Path inside your app
            var uri = new Uri("avares://StudiOps/Assets/Canvas/Canvas.canvas");

            using var stream = AssetLoader.Open(uri);
            using var reader = new StreamReader(stream);

            string json = reader.ReadToEnd();

            var canvas = JsonConvert.DeserializeObject<ObsidianCanvas>(json);

            // Deserializing the JSON text "null" yields null, which leaves the DataContext
            // unchanged.
            if (canvas != null)
            {
                DataContext = canvas;
            }
        }
        catch (Exception)
        {
        }
    }

    // Helper to grab the canvas data
    private ObsidianCanvas? Canvas => DataContext as ObsidianCanvas;

    private void Canvas_PointerPressed(object? sender, PointerPressedEventArgs e)
    {
        var props = e.GetCurrentPoint(this).Properties;

        if (props.PointerUpdateKind == PointerUpdateKind.MiddleButtonPressed)
        {
            _isMiddlePanning = true;
            _lastPointer = e.GetPosition(this);
            e.Handled = true;
        }
    }

    private void Canvas_PointerReleased(object? sender, PointerReleasedEventArgs e)
    {
        if (e.InitialPressMouseButton == MouseButton.Middle)
        {
            _isMiddlePanning = false;
            e.Handled = true;
        }
    }

    private void Canvas_PointerMoved(object? sender, PointerEventArgs e)
    {
        if (!_isMiddlePanning || Canvas == null) return;

        var current = e.GetPosition(this);
        double dx = current.X - _lastPointer.X;
        double dy = current.Y - _lastPointer.Y;
        _lastPointer = current;

        // The cast truncates toward zero, so a move of 0.6 adds nothing, but _lastPointer still
        // advances.
        Canvas.OffsetX += (int)dx;
        Canvas.OffsetY += (int)dy;

        e.Handled = true;
    }

    private void Canvas_PointerWheelChanged(object? sender, PointerWheelEventArgs e)
    {
        if (Canvas == null) return;

        // Without Control, OffsetY moves by -20 per wheel unit, so a delta of 1 subtracts 20.
        double delta = e.Delta.Y;

        // Zoom with ctrl
        if ((e.KeyModifiers & KeyModifiers.Control) == KeyModifiers.Control)
        {
            float newZoom = Canvas.Zoom;
            // Only the sign of the delta counts, so every wheel event changes zoom by exactly 0.1.
            newZoom += delta > 0 ? 0.1f : -0.1f;
            newZoom = Math.Clamp(newZoom, 0.25f, 4.0f);

            Canvas.Zoom = newZoom; // Binding will update the UI automatically
            e.Handled = true;
            return;
        }

        // Vertical scroll
        Canvas.OffsetY += (int)(-delta * 20);
        e.Handled = true;
    }
}
