/*
 * Headless UI tests for CanvasView and its canvas model: node placement and edge lines on the
 * shipped canvas, side-anchored edge endpoints, loading an edge whose target node is missing, and
 * wheel and middle-button input. Open hosts a fresh view in a window through TestApp and returns
 * the ObsidianCanvas the view set as its own DataContext. The zoom and offset assertions read that
 * model after simulated input sent in window coordinates.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Shapes;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.VisualTree;
using StudiOps.Models;
using StudiOps.Views;
using Xunit;

namespace StudiOps.Tests;

public class CanvasViewTests
{
    /// <summary>
    /// The test never assigns a DataContext, so the cast checks that the view supplies an
    /// ObsidianCanvas itself.
    /// </summary>
    private static (Window Window, CanvasView View, ObsidianCanvas Canvas) Open()
    {
        var view = new CanvasView();
        var window = TestApp.Show(view);
        return (window, view, Assert.IsType<ObsidianCanvas>(view.DataContext));
    }

    [AvaloniaFact]
    public void ShippedCanvasDrawsNodesAtTheirPlaceAndEdgesBetweenTheirSides()
    {
        var (_, view, canvas) = Open();

        // Node presenters are the ContentPresenters placed directly in a Canvas panel with a Node
        // as data context; other presenters in the tree are skipped.
        var nodes = view.GetVisualDescendants().OfType<ContentPresenter>()
            .Where(p => p.GetVisualParent() is Canvas && p.DataContext is Node).ToList();
        Assert.Equal(canvas.Nodes.Count, nodes.Count);
        foreach (var presenter in nodes)
        {
            var node = (Node)presenter.DataContext!;
            // Bounds are relative to the parent Canvas panel, so this checks the node's X, Y,
            // Width and Height placement.
            Assert.Equal(new Rect(node.X, node.Y, node.Width, node.Height), presenter.Bounds);
        }
        var goals = nodes.Single(p => ((Node)p.DataContext!).Id == "text1");
        Assert.True(TestApp.Shows(goals, "Text"));
        Assert.True(TestApp.Shows(goals, "Project goals"));

        // text1 (40,60 220x100) bottom to file1 (40,300 220x100) top.
        var edge = view.GetVisualDescendants().OfType<Path>().Single(p => ((Edge)p.DataContext!).Id == "edge2");
        var line = Assert.IsType<LineGeometry>(edge.Data);
        // Bottom centre of text1 is x = 40 + 220/2 = 150 and y = 60 + 100 = 160; the top centre of
        // file1 is (150, 300).
        Assert.Equal(new Point(150, 160), line.StartPoint);
        Assert.Equal(new Point(150, 300), line.EndPoint);
        // Only Paths holding a LineGeometry are counted, one per edge.
        Assert.Equal(canvas.Edges.Count, view.GetVisualDescendants().OfType<Path>().Count(p => p.Data is LineGeometry));
    }

    [AvaloniaTheory]
    [InlineData(Side.Top, 110, 20)]
    [InlineData(Side.Bottom, 110, 70)]
    [InlineData(Side.Left, 10, 45)]
    [InlineData(Side.Right, 210, 45)]
    public void EdgeRunsFromTheNamedSide(Side side, double x, double y)
    {
        // From-node spans x 10 to 210 and y 20 to 70, giving side midpoints top (110, 20), bottom
        // (110, 70), left (10, 45) and right (210, 45).
        var from = new Node { X = 10, Y = 20, Width = 200, Height = 50 };
        var to = new Node { X = 500, Y = 500, Width = 100, Height = 100 };
        var edge = new Edge { From = from, FromSide = side, To = to, ToSide = Side.Left };

        // The edge is converted straight to a Geometry, without any view.
        var line = Assert.IsType<LineGeometry>((Geometry?)edge);

        Assert.Equal(new Point(x, y), line.StartPoint);
        // Left side of the target node: x = 500 and y = 500 + 100/2 = 550.
        Assert.Equal(new Point(500, 550), line.EndPoint);
    }

    [Fact]
    public void EdgeToAnUnknownNodeDrawsNothing()
    {
        // Only node "a" exists, so the edge's "gone" target cannot be resolved.
        var canvas = Newtonsoft.Json.JsonConvert.DeserializeObject<ObsidianCanvas>(
            """{"nodes":[{"id":"a","type":"file","x":0,"y":0,"width":10,"height":10}],"edges":[{"id":"e","fromNode":"a","toNode":"gone"}]}""")!;

        // The JSON type string "file" loads as NodeType.File.
        Assert.Equal(NodeType.File, canvas.Nodes[0].Type);
        // An edge with an unresolved node converts to null geometry.
        Assert.Null((Geometry?)canvas.Edges[0]);
    }

    [AvaloniaFact]
    public void CtrlWheelZoomsInTenthsHeldToAQuarterAndFour()
    {
        var (window, view, canvas) = Open();
        // Near the canvas origin, so the point stays on the canvas at every zoom.
        var point = view.TranslatePoint(new Point(20, 20), window)!.Value;

        window.MouseWheel(point, new Vector(0, 1), RawInputModifiers.Control);
        // One Control+wheel notch up from the starting zoom of 1 reads 1.1.
        Assert.Equal(1.1f, canvas.Zoom, 3);

        for (int i = 0; i < 40; i++)
            window.MouseWheel(point, new Vector(0, 1), RawInputModifiers.Control);
        // Forty more notches up stop at 4.
        Assert.Equal(4f, canvas.Zoom);

        for (int i = 0; i < 40; i++)
            window.MouseWheel(point, new Vector(0, -1), RawInputModifiers.Control);
        // Forty notches down stop at 0.25.
        Assert.Equal(0.25f, canvas.Zoom);
        // Control+wheel only zooms; the vertical offset stays 0.
        Assert.Equal(0, canvas.OffsetY);
    }

    [AvaloniaFact]
    public void WheelAloneScrollsVertically()
    {
        var (window, view, canvas) = Open();

        // One notch down, without modifiers, changes the offset rather than the zoom.
        window.MouseWheel(TestApp.Centre(view, window), new Vector(0, -1));

        // One notch down moves OffsetY by 20.
        Assert.Equal(20, canvas.OffsetY);
        Assert.Equal(1f, canvas.Zoom);
    }

    [AvaloniaFact]
    public void MiddleDragPansByTheDistanceMoved()
    {
        var (window, view, canvas) = Open();
        // An empty spot of the canvas, away from every node.
        var start = view.TranslatePoint(new Point(700, 600), window)!.Value;

        // Middle-button drag starting on empty canvas, away from every node.
        window.MouseDown(start, MouseButton.Middle);
        window.MouseMove(start + new Point(30, 10));
        window.MouseMove(start + new Point(50, 25));
        // Both moves are positions from the start, so the pan is the final displacement (50, 25),
        // not the sum of the steps (80, 35).
        window.MouseUp(start + new Point(50, 25), MouseButton.Middle);
        // Moving after release must not pan further.
        window.MouseMove(start + new Point(90, 90));

        Assert.Equal(50, canvas.OffsetX);
        Assert.Equal(25, canvas.OffsetY);
    }
}
