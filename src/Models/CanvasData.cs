using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Avalonia;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace StudiOps.Models
{
    /// <summary>
    /// Node types supported by canvas
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// Text is zero, the default for an unset node type.
        /// </summary>
        Text,
        File,
        Link,
        Group
    }

    /// <summary>
    /// Edge connection sides
    /// </summary>
    public enum Side
    {
        /// <summary>
        /// Implicit values start at zero, so reordering changes any numerically stored side.
        /// </summary>
        Bottom,
        Top,
        Left,
        Right
    }

    /// <summary>
    /// A JSON Canvas document; Zoom and the offsets are the view's pan and zoom, not read from the file.
    /// </summary>
    public partial class ObsidianCanvas : ObservableObject
    {
        public List<Node> Nodes { get; set; } = new();

        public List<Edge> Edges { get; set; } = new();

        [ObservableProperty]
        private float zoom = 1;

        [ObservableProperty]
        private int offsetX;

        [ObservableProperty]
        private int offsetY;

        [OnDeserialized]
        internal void LinkEdges(StreamingContext context)
        {
            foreach (var edge in Edges)
            {
                edge.From = Nodes.FirstOrDefault(n => n.Id == edge.FromNode);
                edge.To = Nodes.FirstOrDefault(n => n.Id == edge.ToNode);
            }
        }
    }

    public class Node
    {
        public string Id { get; set; } = "";

        [JsonConverter(typeof(StringEnumConverter))]
        public NodeType Type { get; set; }

        public string Text { get; set; } = "";

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// The middle of the given side of the node's box.
        /// </summary>
        public Point SidePoint(Side side) => side switch
        {
            Side.Top => new Point(X + Width / 2, Y),
            Side.Bottom => new Point(X + Width / 2, Y + Height),
            Side.Left => new Point(X, Y + Height / 2),
            _ => new Point(X + Width, Y + Height / 2),
        };
    }

    public class Edge
    {
        public string Id { get; set; } = "";

        public string FromNode { get; set; } = "";

        [JsonConverter(typeof(StringEnumConverter))]
        public Side FromSide { get; set; }

        public string ToNode { get; set; } = "";

        [JsonConverter(typeof(StringEnumConverter))]
        public Side ToSide { get; set; }

        [JsonIgnore]
        public Node? From { get; set; }

        [JsonIgnore]
        public Node? To { get; set; }

        /// <summary>
        /// The line from the named side of the from-node to the named side of the to-node; none
        /// while either node is unknown.
        /// </summary>
        public static implicit operator Geometry?(Edge edge) =>
            edge.From is null || edge.To is null
                ? null
                : new LineGeometry(edge.From.SidePoint(edge.FromSide), edge.To.SidePoint(edge.ToSide));
    }
}
