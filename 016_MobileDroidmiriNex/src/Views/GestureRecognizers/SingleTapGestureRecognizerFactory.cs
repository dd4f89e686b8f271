/*
 * Creates single-tap recognizers by treating the abstract view as an Android View; the cast throws
 * if it is not one.
 */
using Mobile.ViewModels.MvcAbstractions;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SingleTapGestureRecognizerFactory
        : ISingleTapGestureRecognizerFactory
    {
        public ISingleTapGestureRecognizer Create (IView view)
        {
            return new SingleTapGestureRecognizer ((View)view);
        }
    }
}
