/*
 * Unlike Material, no selection indicator is drawn and the strip never scrolls; tabs show only
 * their text or custom view, and the ViewPager link follows selected pages, not scrolling.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;

namespace Google.Android.Material.Tabs
{
    /// <summary>
    /// A row of tabs, each a clickable view (its text, or the custom view set on it); one is selected. Tied to a ViewPager it
    /// takes its tabs from the adapter's page titles and follows the current page both ways.
    /// </summary>
    public class TabLayout : FrameLayout
    {
        public const int ModeScrollable = 0;
        public const int ModeFixed = 1;
        public const int ModeAuto = 2;
        public const int GravityFill = 0;
        public const int GravityCenter = 1;
        public const int GravityStart = 8;

        private readonly List<Tab> _tabs = new List<Tab>();
        private readonly List<IOnTabSelectedListener> _selectedListeners = new List<IOnTabSelectedListener>();
        private readonly LinearLayout _strip;
        private Tab _selected;
        private ViewPager _viewPager;
        private PagerAdapter _pagerAdapter;
        private PagerListener _pagerListener;

        public TabLayout(Context context) : this(context, null)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _strip = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            AddView(_strip, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
        }

        protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public event EventHandler<TabUnselectedEventArgs> TabUnselected;

        public event EventHandler<TabReselectedEventArgs> TabReselected;

        public int TabCount => _tabs.Count;

        public int SelectedTabPosition => _selected?.Position ?? -1;

        /// <summary>
        /// TabMode, TabGravity and TabIndicatorFullWidth are only stored; nothing here lays out
        /// tabs by them.
        /// </summary>
        public int TabMode { get; set; } = ModeFixed;

        public int TabGravity { get; set; } = GravityFill;

        public bool TabIndicatorFullWidth { get; set; } = true;

        public virtual Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        public Tab NewTab() => new Tab(this);

        public void AddTab(Tab tab) => AddTab(tab, _tabs.Count, _tabs.Count == 0);

        public void AddTab(Tab tab, bool setSelected) => AddTab(tab, _tabs.Count, setSelected);

        public void AddTab(Tab tab, int position, bool setSelected)
        {
            if (tab.Parent != this)
                throw new Java.Lang.IllegalArgumentException("Tab belongs to a different TabLayout.");
            _tabs.Insert(position, tab);
            _strip.AddView(tab.View, position);
            Renumber();
            if (setSelected)
                tab.Select();
        }

        /// <summary>
        /// A removed tab keeps its Parent and old Position here, whereas Material resets them; when
        /// the last tab goes, no listener hears of it, unlike Material's selectTab(null).
        /// </summary>
        public void RemoveTabAt(int position)
        {
            var tab = _tabs[position];
            _tabs.RemoveAt(position);
            _strip.RemoveView(tab.View);
            Renumber();
            if (tab == _selected)
            {
                _selected = null;
                if (_tabs.Count > 0)
                    SelectTab(_tabs[Math.Max(0, position - 1)]);
            }
        }

        public void RemoveAllTabs()
        {
            _tabs.Clear();
            _strip.RemoveAllViews();
            _selected = null;
        }

        public void SelectTab(Tab tab) => SelectTab(tab, true);

        /// <summary>
        /// updateIndicator is ignored, as there is no indicator; listeners are called in
        /// registration order, whereas Material calls the last registered first.
        /// </summary>
        public void SelectTab(Tab tab, bool updateIndicator)
        {
            var current = _selected;
            if (current == tab)
            {
                if (current != null)
                {
                    foreach (var listener in _selectedListeners.ToList())
                        listener.OnTabReselected(tab);
                    TabReselected?.Invoke(this, new TabReselectedEventArgs(tab));
                }

                return;
            }

            _selected = tab;
            foreach (var t in _tabs)
                t.View.Selected = t == tab;
            if (current != null)
            {
                foreach (var listener in _selectedListeners.ToList())
                    listener.OnTabUnselected(current);
                TabUnselected?.Invoke(this, new TabUnselectedEventArgs(current));
            }

            if (tab != null)
            {
                foreach (var listener in _selectedListeners.ToList())
                    listener.OnTabSelected(tab);
                TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
            }
        }

        public void AddOnTabSelectedListener(IOnTabSelectedListener listener)
        {
            if (!_selectedListeners.Contains(listener))
                _selectedListeners.Add(listener);
        }

        public void RemoveOnTabSelectedListener(IOnTabSelectedListener listener) => _selectedListeners.Remove(listener);

        public void ClearOnTabSelectedListeners() => _selectedListeners.Clear();

        public void SetupWithViewPager(ViewPager viewPager) => SetupWithViewPager(viewPager, true);

        /// <summary>
        /// autoRefresh is ignored: the adapter observer is always registered and adapter changes
        /// always followed, while Material does both only when autoRefresh is true.
        /// </summary>
        public void SetupWithViewPager(ViewPager viewPager, bool autoRefresh)
        {
            if (_viewPager != null)
            {
                _viewPager.RemoveOnPageChangeListener(_pagerListener);
                _viewPager.RemoveOnAdapterChangeListener(_pagerListener);
                _pagerAdapter?.RemoveObserver(PopulateFromPagerAdapter);
                _selectedListeners.Remove(_pagerListener);
            }

            _viewPager = viewPager;
            _pagerAdapter = null;
            if (viewPager == null)
            {
                PopulateFromPagerAdapter();
                return;
            }

            _pagerListener = new PagerListener(this);
            viewPager.AddOnPageChangeListener(_pagerListener);
            viewPager.AddOnAdapterChangeListener(_pagerListener);
            _selectedListeners.Add(_pagerListener);
            SetPagerAdapter(viewPager.Adapter);
        }

        private void SetPagerAdapter(PagerAdapter adapter)
        {
            _pagerAdapter?.RemoveObserver(PopulateFromPagerAdapter);
            _pagerAdapter = adapter;
            adapter?.AddObserver(PopulateFromPagerAdapter);
            PopulateFromPagerAdapter();
        }

        private void PopulateFromPagerAdapter()
        {
            RemoveAllTabs();
            if (_pagerAdapter == null)
                return;
            var count = _pagerAdapter.Count;
            for (var i = 0; i < count; i++)
                AddTab(NewTab().SetText(_pagerAdapter.GetPageTitleFormatted(i)), false);
            if (_viewPager != null && count > 0)
            {
                var current = _viewPager.CurrentItem;
                if (current != SelectedTabPosition && current < TabCount)
                    SelectTab(GetTabAt(current));
            }
        }

        private void Renumber()
        {
            for (var i = 0; i < _tabs.Count; i++)
                _tabs[i].Position = i;
        }

        private sealed class PagerListener : Java.Lang.Object, ViewPager.IOnPageChangeListener, ViewPager.IOnAdapterChangeListener, IOnTabSelectedListener
        {
            private readonly TabLayout _owner;

            public PagerListener(TabLayout owner) => _owner = owner;

            /// <summary>
            /// Page scrolling moves nothing here; Material moves its indicator and scrolls the
            /// strip as the pager scrolls.
            /// </summary>
            public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
            {
            }

            public void OnPageSelected(int position)
            {
                if (position < _owner.TabCount && _owner.SelectedTabPosition != position)
                    _owner.SelectTab(_owner.GetTabAt(position));
            }

            public void OnPageScrollStateChanged(int state)
            {
            }

            public void OnAdapterChanged(ViewPager viewPager, PagerAdapter oldAdapter, PagerAdapter newAdapter)
            {
                if (_owner._viewPager == viewPager)
                    _owner.SetPagerAdapter(newAdapter);
            }

            public void OnTabSelected(Tab tab)
            {
                if (_owner._viewPager != null && _owner._viewPager.CurrentItem != tab.Position)
                    _owner._viewPager.CurrentItem = tab.Position;
            }

            public void OnTabUnselected(Tab tab)
            {
            }

            public void OnTabReselected(Tab tab)
            {
            }
        }

        /// <summary>One tab: its text or custom view, shown in a clickable TabView that selects it.</summary>
        public class Tab : Java.Lang.Object
        {
            private Java.Lang.ICharSequence _text;

            internal Tab(TabLayout parent)
            {
                Parent = parent;
                View = new TabView(parent.Context, this);
            }

            public TabLayout Parent { get; private set; }

            public TabView View { get; }

            public int Position { get; internal set; } = -1;

            public Java.Lang.Object Tag { get; set; }

            public string Text
            {
                get => _text?.ToString();
                set => SetText(value == null ? null : new Java.Lang.String(value));
            }

            public Java.Lang.ICharSequence TextFormatted
            {
                get => _text;
                set => SetText(value);
            }

            public string ContentDescription { get; set; }

            public Drawable Icon { get; set; }

            public global::Android.Views.View CustomView { get; private set; }

            public bool IsSelected => Parent?.SelectedTabPosition == Position && Position >= 0;

            public Tab SetText(Java.Lang.ICharSequence text)
            {
                _text = text;
                View.Update();
                return this;
            }

            public Tab SetText(string text) => SetText(text == null ? null : new Java.Lang.String(text));

            public Tab SetText(int resId) => SetText(Parent.Context.GetString(resId));

            /// <summary>
            /// SetIcon and SetContentDescription only store their value; unlike Material, the
            /// TabView is not updated, so icons and descriptions never show.
            /// </summary>
            public Tab SetIcon(Drawable icon)
            {
                Icon = icon;
                return this;
            }

            public Tab SetCustomView(global::Android.Views.View view)
            {
                CustomView = view;
                View.Update();
                return this;
            }

            public Tab SetCustomView(int layoutResId) =>
                SetCustomView(LayoutInflater.From(View.Context).Inflate(layoutResId, View, false));

            public Tab SetContentDescription(string contentDescription)
            {
                ContentDescription = contentDescription;
                return this;
            }

            public void Select()
            {
                if (Parent == null)
                    throw new Java.Lang.IllegalArgumentException("Tab not attached to a TabLayout");
                Parent.SelectTab(this);
            }
        }

        /// <summary>The view of one tab: the tab's text in a TextView, or its custom view.</summary>
        public sealed class TabView : LinearLayout
        {
            private readonly Tab _tab;
            private readonly TextView _textView;

            internal TabView(Context context, Tab tab) : base(context)
            {
                _tab = tab;
                Clickable = true;
                Focusable = true;
                _textView = new TextView(context);
                AddView(_textView);
                Click += (sender, args) => _tab.Select();
            }

            public Tab Tab => _tab;

            internal void Update()
            {
                if (_tab.CustomView != null)
                {
                    if (_tab.CustomView.Parent != this)
                    {
                        RemoveAllViews();
                        (_tab.CustomView.Parent as ViewGroup)?.RemoveView(_tab.CustomView);
                        AddView(_tab.CustomView);
                    }

                    _textView.Text = _tab.Text;
                    return;
                }

                if (_textView.Parent != this)
                {
                    RemoveAllViews();
                    AddView(_textView);
                }

                _textView.Text = _tab.Text;
            }
        }

        public interface IOnTabSelectedListener : IJavaObject
        {
            void OnTabSelected(Tab tab);

            void OnTabUnselected(Tab tab);

            void OnTabReselected(Tab tab);
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab) => Tab = tab;

            public Tab Tab { get; }
        }

        public class TabUnselectedEventArgs : EventArgs
        {
            public TabUnselectedEventArgs(Tab tab) => Tab = tab;

            public Tab Tab { get; }
        }

        public class TabReselectedEventArgs : EventArgs
        {
            public TabReselectedEventArgs(Tab tab) => Tab = tab;

            public Tab Tab { get; }
        }
    }
}
