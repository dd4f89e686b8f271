/*
 * Adds nothing to Dialog here; AndroidX's version applies AppCompat theming.
 */
using Android.Content;
using Android.Runtime;

namespace AndroidX.AppCompat.App
{
    /// <summary>A platform dialog with the AppCompat look.</summary>
    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }

        protected AppCompatDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
