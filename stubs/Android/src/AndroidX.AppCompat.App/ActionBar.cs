/*
 * Routes action bar calls to the Toolbar given to SetSupportActionBar; Subtitle is only stored on
 * that Toolbar here, whereas AndroidX's Toolbar shows it under the title.
 */
using Android.Runtime;
using Android.Views;

namespace AndroidX.AppCompat.App
{
    /// <summary>The activity's action bar, here always the Toolbar given to SetSupportActionBar.</summary>
    public abstract class ActionBar : Java.Lang.Object
    {
        public const int DisplayHomeAsUp = 4;
        public const int DisplayShowTitle = 8;
        public const int DisplayShowCustom = 16;

        protected ActionBar()
        {
        }

        protected ActionBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract bool IsShowing { get; }

        public abstract string Title { get; set; }

        public abstract string Subtitle { get; set; }

        public abstract Android.Views.View CustomView { get; }

        public abstract int DisplayOptions { get; set; }

        public abstract void Show();

        public abstract void Hide();

        public abstract void SetDisplayHomeAsUpEnabled(bool showHomeAsUp);

        public abstract void SetDisplayShowTitleEnabled(bool showTitle);

        public abstract void SetDisplayShowCustomEnabled(bool showCustom);

        public abstract void SetHomeButtonEnabled(bool enabled);

        public abstract void SetHomeAsUpIndicator(int resId);

        public abstract void SetHomeAsUpIndicator(Android.Graphics.Drawables.Drawable indicator);

        public abstract void SetCustomView(Android.Views.View view);
    }

    internal sealed class ToolbarActionBar : ActionBar
    {
        private readonly Widget.Toolbar _toolbar;
        private Android.Views.View _customView;
        private int _displayOptions = DisplayShowTitle;

        public ToolbarActionBar(Widget.Toolbar toolbar) => _toolbar = toolbar;

        public override bool IsShowing => _toolbar.Visibility == ViewStates.Visible;

        public override string Title
        {
            get => _toolbar.Title;
            set => _toolbar.Title = value;
        }

        public override string Subtitle
        {
            get => _toolbar.Subtitle;
            set => _toolbar.Subtitle = value;
        }

        public override Android.Views.View CustomView => _customView;

        public override int DisplayOptions
        {
            get => _displayOptions;
            set
            {
                _displayOptions = value;
                _toolbar.SetShowsUp((value & DisplayHomeAsUp) != 0);
                _toolbar.SetTitleShown((value & DisplayShowTitle) != 0);
                if (_customView != null)
                    _customView.Visibility = (value & DisplayShowCustom) != 0 ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public override void Show() => _toolbar.Visibility = ViewStates.Visible;

        public override void Hide() => _toolbar.Visibility = ViewStates.Gone;

        public override void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => SetOption(DisplayHomeAsUp, showHomeAsUp);

        public override void SetDisplayShowTitleEnabled(bool showTitle) => SetOption(DisplayShowTitle, showTitle);

        public override void SetDisplayShowCustomEnabled(bool showCustom) => SetOption(DisplayShowCustom, showCustom);

        public override void SetHomeButtonEnabled(bool enabled)
        {
        }

        public override void SetHomeAsUpIndicator(int resId) => _toolbar.SetNavigationIcon(resId);

        public override void SetHomeAsUpIndicator(Android.Graphics.Drawables.Drawable indicator) => _toolbar.NavigationIcon = indicator;

        public override void SetCustomView(Android.Views.View view)
        {
            if (_customView != null)
                _toolbar.RemoveView(_customView);
            _customView = view;
            if (view != null)
                _toolbar.AddView(view);
            DisplayOptions = _displayOptions;
        }

        private void SetOption(int option, bool enabled) => DisplayOptions = enabled ? _displayOptions | option : _displayOptions & ~option;
    }
}
