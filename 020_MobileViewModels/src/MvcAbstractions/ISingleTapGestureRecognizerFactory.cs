/*
 * Creates a single-tap gesture recognizer for a given view.
 */
namespace Mobile.ViewModels.MvcAbstractions
{
    public interface ISingleTapGestureRecognizerFactory
    {
        ISingleTapGestureRecognizer Create(IView view);
    }
}
