/*
 * Drawable is a concrete class here, with empty or default bodies for Draw, Opacity, SetAlpha and
 * SetColorFilter, which Android leaves abstract. FromResourceFile turns unreadable files into a
 * transparent drawable.
 */
using System.Xml.Linq;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    /// <summary>Something drawable: keeps its bounds, state, level, alpha, tint and filter; drawing draws nowhere.</summary>
    public class Drawable : Java.Lang.Object
    {
        private Rect _bounds = new Rect();
        private int[] _state = Array.Empty<int>();
        private int _level;

        public Drawable()
        {
        }

        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public interface ICallback : IJavaObject
        {
            void InvalidateDrawable(Drawable who);

            void ScheduleDrawable(Drawable who, Java.Lang.IRunnable what, long when);

            void UnscheduleDrawable(Drawable who, Java.Lang.IRunnable what);
        }

        /// <summary>The resource name this drawable was read from, when it came from a resource.</summary>
        public string ResourceName { get; internal set; }

        public ICallback Callback { get; set; }

        public Rect Bounds
        {
            get => _bounds;
            set => SetBounds(value.Left, value.Top, value.Right, value.Bottom);
        }

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public virtual int MinimumWidth => Math.Max(0, IntrinsicWidth);

        public virtual int MinimumHeight => Math.Max(0, IntrinsicHeight);

        public virtual int Alpha { get; set; } = 255;

        public virtual int Opacity => -3;

        public ColorFilter ColorFilter { get; private set; }

        public ColorStateList TintList { get; private set; }

        public PorterDuff.Mode TintMode { get; private set; }

        public virtual bool IsStateful => false;

        public bool IsVisible { get; private set; } = true;

        public int Level => _level;

        public virtual Drawable Current => this;

        public int ChangingConfigurations { get; set; }

        public bool AutoMirrored { get; set; }

        public virtual void Draw(Canvas canvas)
        {
        }

        public void SetBounds(int left, int top, int right, int bottom)
        {
            var changed = _bounds.Left != left || _bounds.Top != top || _bounds.Right != right || _bounds.Bottom != bottom;
            // Bounds gets a new Rect here, while Android updates its Rect in place, so a Rect read
            // from Bounds earlier keeps the old values.
            _bounds = new Rect(left, top, right, bottom);
            if (changed)
            {
                OnBoundsChange(_bounds);
            }
        }

        public void CopyBounds(Rect bounds) => bounds.Set(_bounds);

        public virtual Drawable Mutate() => this;

        public virtual void SetAlpha(int alpha) => Alpha = alpha;

        public virtual void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => SetColorFilter(new PorterDuffColorFilter(color, mode));

        public void ClearColorFilter() => SetColorFilter(null);

        public virtual void SetTint(int tintColor) => SetTintList(ColorStateList.ValueOf(new Color(tintColor)));

        public virtual void SetTintList(ColorStateList tint) => TintList = tint;

        public virtual void SetTintMode(PorterDuff.Mode tintMode) => TintMode = tintMode;

        public virtual bool SetState(int[] stateSet)
        {
            var next = stateSet ?? Array.Empty<int>();
            if (_state.SequenceEqual(next))
            {
                return false;
            }

            _state = next.ToArray();
            return OnStateChange(_state);
        }

        public int[] GetState() => _state;

        public bool SetLevel(int level)
        {
            if (_level == level)
            {
                return false;
            }

            _level = level;
            return OnLevelChange(level);
        }

        public virtual bool SetVisible(bool visible, bool restart)
        {
            // Unlike Android, a change of visibility does not call InvalidateSelf.
            var changed = IsVisible != visible;
            IsVisible = visible;
            return changed;
        }

        public void InvalidateSelf() => Callback?.InvalidateDrawable(this);

        public void ScheduleSelf(Java.Lang.IRunnable what, long when) => Callback?.ScheduleDrawable(this, what, when);

        public void UnscheduleSelf(Java.Lang.IRunnable what) => Callback?.UnscheduleDrawable(this, what);

        public virtual bool GetPadding(Rect padding)
        {
            padding.Set(0, 0, 0, 0);
            return false;
        }

        protected virtual void OnBoundsChange(Rect bounds)
        {
        }

        protected virtual bool OnStateChange(int[] state) => false;

        protected virtual bool OnLevelChange(int level) => false;

        /// <summary>Reads a drawable file (shape, selector, layer-list, inset, scale, color, bitmap, ripple, vector, or an image); a missing or blank file gives a blank drawable.</summary>
        internal static Drawable FromResourceFile(Resources resources, string path, string name, Resources.Theme theme)
        {
            Drawable drawable;
            // Malformed XML, or an image that cannot be read, gives a transparent drawable here,
            // where Android's resource loading throws.
            if (path == null || !path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                var bitmap = path == null ? null : BitmapFactory.DecodeFile(path);
                drawable = bitmap == null ? new ColorDrawable(Color.Transparent) : new BitmapDrawable(resources, bitmap);
            }
            else
            {
                XElement root = null;
                try
                {
                    root = XDocument.Load(path).Root;
                }
                catch (System.Xml.XmlException)
                {
                }

                drawable = root == null ? new ColorDrawable(Color.Transparent) : DrawableInflater.Inflate(resources, root, theme);
            }

            drawable.ResourceName = name;
            return drawable;
        }
    }
}
