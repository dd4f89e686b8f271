/*
 * Conversions between bool and Android view visibility, with false mapped to Gone rather than
 * Invisible.
 */
using Android.Views;
using static Android.Views.ViewStates;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewStatesExtensions
    {
        /// <summary>
        /// Only Visible gives true, so both Invisible and Gone read as false.
        /// </summary>
        public static bool ToBoolean(this ViewStates viewState)
            => viewState == Visible;

        public static ViewStates ToViewState(this bool isVisible)
            => isVisible ? Visible : Gone;

        public static ViewStates ToInvertedViewState(this bool isGone)
            => isGone ? Gone : Visible;
    }
}
