/*
 * Keeps a navigation button, a title and a menu, but Subtitle is only stored here, while
 * AndroidX's Toolbar shows it below the title.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>An app bar: a navigation button (shown when it has an icon or the action bar shows "up"), a title and a menu.</summary>
    public class Toolbar : ViewGroup
    {
        private readonly ImageButton _navigationButton;
        private readonly TextView _titleView;
        private readonly MenuBuilder _menu;
        private IOnClickListener _navigationListener;

        public Toolbar(Context context) : this(context, null)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _menu = new MenuBuilder(context);
            _navigationButton = new ImageButton(context) { Visibility = ViewStates.Gone, ContentDescription = "Navigate up" };
            _navigationButton.Click += (sender, args) => OnNavigationClick();
            _titleView = new TextView(context) { Visibility = ViewStates.Gone };
            AddView(_navigationButton);
            AddView(_titleView);
            var title = attrs?.GetAttributeValue("http://schemas.android.com/apk/res-auto", "title");
            if (title != null)
                Title = title;
        }

        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public IMenu Menu => _menu;

        public virtual string Title
        {
            get => _titleView.Text;
            set
            {
                _titleView.Text = value;
                _titleView.Visibility = string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public virtual string Subtitle { get; set; }

        public virtual Drawable NavigationIcon
        {
            get => _navigationButton.Drawable;
            set
            {
                _navigationButton.SetImageDrawable(value);
                _navigationButton.Visibility = value != null || ShowsUp ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public virtual string NavigationContentDescription
        {
            get => _navigationButton.ContentDescription;
            set => _navigationButton.ContentDescription = value;
        }

        internal bool ShowsUp { get; private set; }

        internal Action HomeSelected { get; set; }

        public void SetNavigationIcon(int resId) => NavigationIcon = resId == 0 ? null : Context.GetDrawable(resId);

        public void SetNavigationOnClickListener(IOnClickListener listener) => _navigationListener = listener;

        /// <summary>
        /// Ignored here; AndroidX's Toolbar restyles its title with this appearance.
        /// </summary>
        public void SetTitleTextAppearance(Context context, int resId)
        {
        }

        /// <summary>
        /// Adds no items to Menu here, unlike AndroidX, which inflates the menu resource into it.
        /// </summary>
        public void InflateMenu(int resId)
        {
        }

        internal void SetShowsUp(bool showsUp)
        {
            ShowsUp = showsUp;
            _navigationButton.Visibility = showsUp || NavigationIcon != null ? ViewStates.Visible : ViewStates.Gone;
        }

        internal void SetTitleShown(bool shown) => _titleView.Visibility = shown && !string.IsNullOrEmpty(Title) ? ViewStates.Visible : ViewStates.Gone;

        private void OnNavigationClick()
        {
            if (_navigationListener != null)
            {
                _navigationListener.OnClick(_navigationButton);
                return;
            }

            if (NavigationClick != null)
            {
                NavigationClick(this, new NavigationClickEventArgs(_navigationButton));
                return;
            }

            HomeSelected?.Invoke();
        }

        public class NavigationClickEventArgs : EventArgs
        {
            public NavigationClickEventArgs(Android.Views.View view) => View = view;

            public Android.Views.View View { get; }
        }
    }
}
