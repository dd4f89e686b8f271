/*
 * Decides whether a main-thread drawing matches this UI-thread filter.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public interface IDrawingForUIThreadFilter
    {
        bool Matches(IMainThreadDrawing drawing);
    }
}
