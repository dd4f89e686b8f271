/*
 * Vertical text placement choices: above, below or centered, numbered zero to two.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    public enum TextShapeVerticalAlignment
    {
        Above = 0,
        Below = 1,
        Center = 2
    }
}
