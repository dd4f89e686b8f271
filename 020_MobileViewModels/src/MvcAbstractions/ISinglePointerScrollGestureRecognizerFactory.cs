/*
 * Creates single-pointer scroll recognizers for a view, either plain or with throttling.
 */
namespace Mobile.ViewModels.MvcAbstractions
{
    public interface ISinglePointerScrollGestureRecognizerFactory
    {
        ISinglePointerScrollGestureRecognizer Create(IView view);

        ISinglePointerScrollGestureRecognizer CreateWithThrottling(IView view);
    }
}
