/*
 * TextOn, TextOff and ShowText are only stored; AndroidX's SwitchCompat draws them.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>An on/off switch: a compound button that toggles when tapped.</summary>
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected SwitchCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual string TextOn { get; set; }

        public virtual string TextOff { get; set; }

        public virtual bool ShowText { get; set; }
    }
}
