/*
 * Directions a shape may be dragged; the value 3 equals 1 plus 2.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    public enum ShapeMovingInteractionKind
    {
        None = 0,
        MoveVertically = 1,
        MoveHorizontally = 2,
        MoveVerticallyAndHorizontally = 3
    }
}
