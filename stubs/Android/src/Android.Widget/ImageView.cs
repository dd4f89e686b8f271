using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>Keeps its image (resource id, drawable or bitmap), tint and colour filter.</summary>
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void OnApplyAttributes(IAttributeSet attrs)
        {
            base.OnApplyAttributes(attrs);
            // Only the id is kept, so Drawable stays null after inflation, while Android loads
            // android:src into it; android:scaleType and android:tint are also ignored here.
            ImageResourceId = attrs.GetAttributeResourceValue(AttributeNames.Android, "src", 0);
        }

        /// <summary>The resource id last set (0 when the image came otherwise): what the device shows for an image.</summary>
        public int ImageResourceId { get; private set; }

        public Drawable Drawable { get; private set; }

        public Bitmap ImageBitmap { get; private set; }

        public ColorFilter ColorFilter { get; private set; }

        public ColorStateList ImageTintList { get; set; }

        public ScaleType ScaleType { get; set; } = ScaleType.FitCenter;

        public int ImageAlpha { get; set; } = 255;

        public virtual void SetImageResource(int resId)
        {
            ImageResourceId = resId;
            ImageBitmap = null;
            Drawable = resId == 0 ? null : Context?.GetDrawable(resId);
        }

        public virtual void SetImageDrawable(Drawable drawable)
        {
            ImageResourceId = 0;
            ImageBitmap = null;
            Drawable = drawable;
        }

        public virtual void SetImageBitmap(Bitmap bm)
        {
            ImageResourceId = 0;
            ImageBitmap = bm;
            Drawable = bm == null ? null : new BitmapDrawable(Resources, bm);
        }

        public void SetImageTintList(ColorStateList tint) => ImageTintList = tint;

        public void SetScaleType(ScaleType scaleType) => ScaleType = scaleType;

        public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public void SetColorFilter(int color) => SetColorFilter(new Color(color), PorterDuff.Mode.SrcAtop);

        public void ClearColorFilter() => ColorFilter = null;
    }
}
