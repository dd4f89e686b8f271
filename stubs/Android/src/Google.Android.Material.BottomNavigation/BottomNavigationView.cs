/*
 * Unlike Material, the bar is a row of plain TextViews of the item titles, with no icons;
 * ItemIconTintList, ItemTextColor and LabelVisibilityMode are only stored.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomNavigation
{
    /// <summary>
    /// A bar of menu items, each shown as a clickable view with the item's id (built again on attach and on each selection,
    /// since the menu tells nobody of its changes); tapping one selects it and raises NavigationItemSelected.
    /// </summary>
    public class BottomNavigationView : FrameLayout
    {
        private readonly LinearLayout _bar;
        private readonly MenuBuilder _menu;
        private IOnNavigationItemSelectedListener _selectedListener;

        public BottomNavigationView(Context context) : this(context, null)
        {
        }

        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _bar = new LinearLayout(context) { Orientation = global::Android.Widget.Orientation.Horizontal };
            AddView(_bar, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
            _menu = new MenuBuilder(context);
            _menu.ItemSelected += (sender, item) => Select(item);
        }

        protected BottomNavigationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public event EventHandler<NavigationItemReselectedEventArgs> NavigationItemReselected;

        public IMenu Menu => _menu;

        public ColorStateList ItemIconTintList { get; set; }

        public ColorStateList ItemTextColor { get; set; }

        public int LabelVisibilityMode { get; set; } = -1;

        public int MaxItemCount => 5;

        public int SelectedItemId
        {
            get => Items.FirstOrDefault(i => i.IsChecked)?.ItemId ?? 0;
            set
            {
                var item = _menu.FindItem(value);
                if (item != null)
                    Select(item);
                else
                    UpdateItemViews();
            }
        }

        public void SetOnNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => _selectedListener = listener;

        private IList<IMenuItem> Items => Enumerable.Range(0, _menu.Size()).Select(_menu.GetItem).ToList();

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            UpdateItemViews();
        }

        private void Select(IMenuItem item)
        {
            if (!item.IsEnabled)
                return;
            if (item.IsChecked)
            {
                UpdateItemViews();
                NavigationItemReselected?.Invoke(this, new NavigationItemReselectedEventArgs(item));
                return;
            }

            var args = new NavigationItemSelectedEventArgs(true, item);
            var handled = true;
            if (_selectedListener != null)
                handled = _selectedListener.OnNavigationItemSelected(item);
            if (NavigationItemSelected != null)
            {
                NavigationItemSelected(this, args);
                handled = args.Handled;
            }

            if (!handled)
                return;
            foreach (var other in Items)
                other.SetChecked(other == item);
            UpdateItemViews();
        }

        private void UpdateItemViews()
        {
            _bar.RemoveAllViews();
            var items = Items;
            if (items.Count > 0 && !items.Any(i => i.IsChecked))
                items[0].SetChecked(true);
            foreach (var item in items.Where(i => i.IsVisible))
            {
                var view = new TextView(Context) { Id = item.ItemId, Text = item.TitleFormatted?.ToString(), Clickable = true, Enabled = item.IsEnabled, Selected = item.IsChecked };
                var current = item;
                view.Click += (sender, args) => Select(current);
                _bar.AddView(view);
            }
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }

        public class NavigationItemReselectedEventArgs : EventArgs
        {
            public NavigationItemReselectedEventArgs(IMenuItem item) => Item = item;

            public IMenuItem Item { get; }
        }

        public interface IOnNavigationItemSelectedListener : IJavaObject
        {
            bool OnNavigationItemSelected(IMenuItem item);
        }
    }
}
