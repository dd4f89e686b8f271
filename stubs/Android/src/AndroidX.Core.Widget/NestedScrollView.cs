/*
 * Smooth scrolls jump at once instead of animating, and FillViewport is stored but never stretches
 * the child, unlike AndroidX.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.Core.Widget
{
    /// <summary>A vertical scroll view that takes part in nested scrolling; it keeps its one child and its scroll offset.</summary>
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual bool FillViewport { get; set; }

        public virtual bool SmoothScrollingEnabled { get; set; } = true;

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);

        public bool FullScroll(int direction)
        {
            ScrollTo(ScrollX, direction == 33 ? 0 : int.MaxValue / 2);
            return true;
        }
    }

    /// <summary>The glow at a scrolled edge: it keeps its pull distance until released; it draws nothing.</summary>
    public sealed class EdgeEffectCompat : Java.Lang.Object
    {
        private float _pull;

        public EdgeEffectCompat(Context context)
        {
        }

        public bool IsFinished => _pull <= 0;

        public void SetSize(int width, int height)
        {
        }

        public bool OnPull(float deltaDistance)
        {
            _pull = Math.Max(0, _pull + deltaDistance);
            return true;
        }

        public bool OnPull(float deltaDistance, float displacement) => OnPull(deltaDistance);

        public bool OnRelease()
        {
            _pull = 0;
            return true;
        }

        public bool OnAbsorb(int velocity)
        {
            _pull = 0;
            return true;
        }

        public void Finish() => _pull = 0;

        /// <summary>
        /// The pull halves on each call and snaps to zero under 0.001, so a pull of 1 reports
        /// finished on the tenth call.
        /// </summary>
        public bool Draw(Android.Graphics.Canvas canvas)
        {
            _pull *= .5f;
            if (_pull < .001f)
                _pull = 0;
            return !IsFinished;
        }
    }

    /// <summary>ImageView helpers.</summary>
    public class ImageViewCompat : Java.Lang.Object
    {
        public static void SetImageTintList(ImageView view, Android.Content.Res.ColorStateList tintList) => view.ImageTintList = tintList;

        public static Android.Content.Res.ColorStateList GetImageTintList(ImageView view) => view.ImageTintList;
    }

    /// <summary>TextView helpers.</summary>
    public sealed class TextViewCompat : Java.Lang.Object
    {
        public static void SetTextAppearance(TextView textView, int resId) => textView.SetTextAppearance(resId);
    }
}
