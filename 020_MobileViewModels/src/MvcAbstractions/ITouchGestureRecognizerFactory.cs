/*
 * Creates a touch gesture recognizer for a given view.
 */
namespace Mobile.ViewModels.MvcAbstractions
{
    public interface ITouchGestureRecognizerFactory
    {
        ITouchGestureRecognizer Create(IView view);
    }
}
