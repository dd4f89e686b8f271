/*
 * Creates a drawing synchronization service from a main-thread drawing filter and a UI-thread
 * drawing repository.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public interface IDrawingSynchronizationServiceFactory
    {
        IDrawingSynchronizationService Create(IDrawingForUIThreadFilter filter, 
                                              IUIThreadDrawingRepository repository);
    }
}
