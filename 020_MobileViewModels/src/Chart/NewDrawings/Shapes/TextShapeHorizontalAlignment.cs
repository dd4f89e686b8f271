/*
 * Horizontal text alignment choices: left, right or center, numbered zero to two.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    public enum TextShapeHorizontalAlignment
    {
        Left = 0,
        Right = 1,
        Center = 2
    }
}
