/*
 * Creates touch recognizers by casting the abstract view to an Android View, which throws if it is
 * not one.
 */
using Mobile.ViewModels.MvcAbstractions;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class TouchGestureRecognizerFactory
        : ITouchGestureRecognizerFactory
    {
        public ITouchGestureRecognizer Create (IView view)
        {
            return new TouchGestureRecognizer ((View)view);
        }
    }
}
