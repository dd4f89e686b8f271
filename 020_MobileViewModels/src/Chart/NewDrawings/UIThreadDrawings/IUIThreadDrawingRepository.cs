/*
 * Holds UI-thread drawings as repository items and changes them through create, settings update
 * and delete message objects.
 */
using Common.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public interface IUIThreadDrawingRepository
    {
        IRepositoryItems<IUIThreadDrawing> Items { get; }
        void Create(ICreateDrawingMessage message);
        void Update(IUpdateDrawingSettingsMessage message);
        void Delete(IDeleteUIThreadDrawingMessage message);
    }
}
