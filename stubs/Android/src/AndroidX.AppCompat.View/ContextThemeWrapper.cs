/*
 * Only stores the theme id; AndroidX applies it to Theme.
 */
using Android.Content;
using Android.Runtime;

namespace AndroidX.AppCompat.View
{
    /// <summary>A context that wraps another with its own theme.</summary>
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base)
        {
            ThemeResId = themeResId;
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ThemeResId { get; }
    }
}
