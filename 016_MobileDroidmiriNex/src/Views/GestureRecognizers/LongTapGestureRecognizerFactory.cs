/*
 * Builds a long-tap recognizer for a platform view; if the IView is not an Android View, the cast
 * throws.
 */
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public sealed class LongTapGestureRecognizerFactory : ILongTapGestureRecognizerFactory
    {
        public ILongTapGestureRecognizer Create(IView view) =>
            new LongTapGestureRecognizer((Android.Views.View)view);
    }
}
