namespace PDF
{
    /// <summary>
    /// Horizontal placement of text on a page; the PDF code writes the lower-case names, the
    /// application the capitalised ones for the same values.
    /// </summary>
    public enum Alignment
    {
        left,
        right,
        Left = left,
        Right = right
    }

    /// <summary>
    /// How a rectangle is drawn: filled, outlined, or both.
    /// </summary>
    public enum RectangleStyle
    {
        fill,
        stroke,
        stroke_and_fill,
        Stroke = stroke
    }
}
