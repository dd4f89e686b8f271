/*
 * Singleline, ItemSpacing and LineSpacing are only stored; unlike Material's FlowLayout, nothing
 * here places children in rows.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Internal
{
    /// <summary>Lays its children out in rows that wrap; here it only keeps them.</summary>
    public class FlowLayout : ViewGroup
    {
        public FlowLayout(Context context) : base(context)
        {
        }

        public FlowLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FlowLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FlowLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual bool Singleline { get; set; }

        public int ItemSpacing { get; set; }

        public int LineSpacing { get; set; }
    }
}
