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
}
