using Android.OS;
using Android.Views;

namespace Android.Views.InputMethods
{
    /// <summary>The soft keyboard: it only remembers whether it is shown and for which view. Context.GetSystemService(InputMethodService) hands out Instance.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public static InputMethodManager Instance { get; } = new InputMethodManager();

        private InputMethodManager() { }

        public bool IsSoftInputShown { get; private set; }

        public View ServedView { get; private set; }

        public bool IsActive => ServedView != null;

        public bool IsAcceptingText => IsSoftInputShown;

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            ServedView = view;
            IsSoftInputShown = true;
            return true;
        }

        /// <summary>
        /// Ignores the token and flags and always hides; Android hides only when the token belongs
        /// to the window of the view being served.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = IsSoftInputShown;
            IsSoftInputShown = false;
            ServedView = null;
            return wasShown;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsSoftInputShown = !IsSoftInputShown;

        public void RestartInput(View view) { }
    }
}
