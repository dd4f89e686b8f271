/*
 * Lists two UI-thread drawing kinds, kept apart from DrawingType; Beam is 0.
 */
namespace Mobile.Domain.Drawings
{
    public enum UIThreadDrawingType
    {
        Beam,
        FibonacciRetracement
    }
}
