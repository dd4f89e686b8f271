using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>A check box with AppCompat tinting; otherwise the platform CheckBox.</summary>
    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The check mark drawn from a drawable resource; 0 removes it.</summary>
        public virtual void SetButtonDrawable(int resId) => ButtonDrawable = resId == 0 ? null : Context.GetDrawable(resId);
    }
}
