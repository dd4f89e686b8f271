/*
 * Creates a long-tap gesture recognizer for a given view.
 */
namespace Mobile.ViewModels.MvcAbstractions
{
    public interface ILongTapGestureRecognizerFactory
    {
        ILongTapGestureRecognizer Create(IView view);
    }
}
