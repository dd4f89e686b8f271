/*
 * Show and Hide set Visibility at once, without Material's animation; Hide gives Invisible, where
 * Material's ends at Gone.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.FloatingActionButton
{
    /// <summary>A round button floating over the screen; it can be shown and hidden.</summary>
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual int Size { get; set; }

        public virtual bool UseCompatPadding { get; set; }

        public bool IsOrWillBeShown => Visibility == global::Android.Views.ViewStates.Visible;

        public bool IsOrWillBeHidden => !IsOrWillBeShown;

        public virtual void Show() => Visibility = global::Android.Views.ViewStates.Visible;

        public virtual void Hide() => Visibility = global::Android.Views.ViewStates.Invisible;
    }
}
