/*
 * Applies a main-thread drawing update message, which carries a drawing id and type.
 */
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public interface IUpdateMainThreadDrawingService
    {
        void Update(IUpdateMainThreadDrawingMessage message);
    }
}
