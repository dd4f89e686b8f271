using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>Keeps its progress within min and max.</summary>
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        private int _progress;

        /// <summary>
        /// Lowering Max leaves Progress above it here, while Android clamps Progress to the new
        /// Max.
        /// </summary>
        public virtual int Max { get; set; } = 100;

        public virtual int Min { get; set; }

        public virtual int Progress
        {
            get => _progress;
            set => SetProgress(value, false);
        }

        public virtual int SecondaryProgress { get; set; }

        public virtual bool Indeterminate { get; set; }

        public Drawable IndeterminateDrawable { get; set; }

        public ColorStateList IndeterminateTintList { get; set; }

        public ColorStateList ProgressTintList { get; set; }

        public Drawable ProgressDrawable { get; set; }

        public void SetProgress(int progress, bool animate) => ChangeProgress(progress, false);

        /// <summary>
        /// This stub clamps even while Indeterminate, while Android ignores progress changes then.
        /// </summary>
        internal virtual void ChangeProgress(int progress, bool fromUser) => _progress = System.Math.Clamp(progress, Min, System.Math.Max(Min, Max));
    }
}
