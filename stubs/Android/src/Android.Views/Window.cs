/*
 * Unlike Android's abstract Window, this one is concrete. The decor is a FrameLayout laid out
 * once, at construction, to the default display size. Flag, color, gravity, dim, layout and
 * soft-input setters only record values in Attributes or in properties.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Transitions;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// An activity's or dialog's window: a decor view holding the content frame. Its owner shows it with AddToScreen
    /// and takes it away with RemoveFromScreen (ShownWindows).
    /// </summary>
    public class Window : Java.Lang.Object
    {
        /// <summary>android.R.id.content.</summary>
        public const int IdAndroidContent = 16908290;

        private readonly FrameLayout _content;
        private WindowManagerLayoutParams _attributes = new WindowManagerLayoutParams();

        public Window(Context context)
        {
            Context = context;
            var decor = new FrameLayout(context);
            _content = new FrameLayout(context) { Id = IdAndroidContent };
            decor.AddView(_content, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            decor.Layout(0, 0, ShownWindows.WindowManager.DefaultDisplay.Width, ShownWindows.WindowManager.DefaultDisplay.Height);
            DecorView = decor;
        }

        public Context Context { get; }

        public View DecorView { get; }

        public IWindowManager WindowManager => ShownWindows.WindowManager;

        public bool IsShowing => ShownWindows.Roots.Contains(DecorView);

        public void AddToScreen() => ShownWindows.Add(DecorView);

        public void RemoveFromScreen() => ShownWindows.Remove(DecorView);

        public WindowManagerLayoutParams Attributes
        {
            get => _attributes;
            set => _attributes = value ?? new WindowManagerLayoutParams();
        }

        public Transition EnterTransition { get; set; }

        public Transition ExitTransition { get; set; }

        public Color StatusBarColor { get; set; }

        public Color NavigationBarColor { get; set; }

        public void SetStatusBarColor(Color color) => StatusBarColor = color;

        public void SetNavigationBarColor(Color color) => NavigationBarColor = color;

        public void SetSoftInputMode(SoftInput mode) => _attributes.SoftInputMode = mode;

        public void AddFlags(WindowManagerFlags flags) => _attributes.Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => _attributes.Flags &= ~flags;

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => _attributes.Flags = (_attributes.Flags & ~mask) | (flags & mask);

        public void SetLayout(int width, int height)
        {
            _attributes.Width = width;
            _attributes.Height = height;
        }

        public void SetGravity(GravityFlags gravity) => _attributes.Gravity = gravity;

        public void SetDimAmount(float amount) => _attributes.DimAmount = amount;

        public void SetBackgroundDrawable(Drawable drawable) => DecorView.Background = drawable;

        public void SetBackgroundDrawableResource(int resId) => DecorView.SetBackgroundResource(resId);

        public void SetContentView(int layoutResId)
        {
            _content.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResId, _content, true);
        }

        public void SetContentView(View view) => SetContentView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

        public void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            _content.RemoveAllViews();
            _content.AddView(view, @params);
        }

        public void AddContentView(View view, ViewGroup.LayoutParams @params) => _content.AddView(view, @params);

        public View FindViewById(int id) => DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);

        public View CurrentFocus => DecorView.FindFocus();
    }
}
