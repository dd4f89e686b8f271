using Android.Content;
using Android.Graphics.Drawables;
using Java.Lang;

namespace Android.Views
{
    /// <summary>A menu that keeps its items in order; ItemSelected is raised when the device picks one (PerformIdentifierAction).</summary>
    public class MenuBuilder : Java.Lang.Object, IMenu
    {
        private readonly List<MenuItemImpl> _items = new List<MenuItemImpl>();

        public MenuBuilder(Context context) => Context = context;

        public Context Context { get; }

        public event EventHandler<IMenuItem> ItemSelected;

        public bool HasVisibleItems => _items.Any(i => i.IsVisible);

        public IMenuItem Add(int groupId, int itemId, int order, ICharSequence title)
        {
            var item = new MenuItemImpl(this, groupId, itemId, order, title);
            var index = _items.FindIndex(i => i.Order > order);
            if (index < 0)
                _items.Add(item);
            else
                _items.Insert(index, item);
            return item;
        }

        public IMenuItem Add(int groupId, int itemId, int order, string title) => Add(groupId, itemId, order, new Java.Lang.String(title ?? string.Empty));

        public IMenuItem Add(int titleRes) => Add(0, 0, 0, Context?.Resources?.GetString(titleRes));

        public IMenuItem Add(string title) => Add(0, 0, 0, title);

        public void Clear() => _items.Clear();

        public IMenuItem FindItem(int id) => _items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem GetItem(int index) => _items[index];

        /// <summary>
        /// Drops every item with this id; Android's MenuBuilder removes only the first match.
        /// </summary>
        public void RemoveItem(int id) => _items.RemoveAll(i => i.ItemId == id);

        public int Size() => _items.Count;

        /// <summary>
        /// The flags argument is ignored; Android reads FLAG_PERFORM_NO_CLOSE from it to keep the
        /// menu open.
        /// </summary>
        public bool PerformIdentifierAction(int id, int flags)
        {
            var item = FindItem(id);
            if (item == null || !item.IsEnabled)
                return false;
            ItemSelected?.Invoke(this, item);
            return true;
        }

        private sealed class MenuItemImpl : Java.Lang.Object, IMenuItem
        {
            private readonly MenuBuilder _menu;

            public MenuItemImpl(MenuBuilder menu, int groupId, int itemId, int order, ICharSequence title)
            {
                _menu = menu;
                GroupId = groupId;
                ItemId = itemId;
                Order = order;
                TitleFormatted = title;
            }

            public int ItemId { get; }
            public int GroupId { get; }
            public int Order { get; }
            public ICharSequence TitleFormatted { get; private set; }
            public Drawable Icon { get; private set; }
            public int IconResourceId { get; private set; }
            public bool IsVisible { get; private set; } = true;
            public bool IsEnabled { get; private set; } = true;
            public bool IsChecked { get; private set; }
            public bool IsCheckable { get; private set; }
            public ShowAsAction ShowAsAction { get; private set; }

            public IMenuItem SetTitle(ICharSequence title) { TitleFormatted = title; return this; }
            public IMenuItem SetTitle(string title) => SetTitle(new Java.Lang.String(title ?? string.Empty));
            public IMenuItem SetTitle(int title) => SetTitle(_menu.Context?.Resources?.GetString(title));
            public IMenuItem SetIcon(Drawable icon) { Icon = icon; IconResourceId = 0; return this; }
            public IMenuItem SetIcon(int iconRes) { Icon = iconRes == 0 ? null : _menu.Context?.GetDrawable(iconRes); IconResourceId = iconRes; return this; }
            public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
            public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
            public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
            public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }
            /// <summary>
            /// Any combination is stored; Android's MenuItemImpl throws IllegalArgumentException
            /// unless exactly one of never, if-room or always is set.
            /// </summary>
            public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum) { ShowAsAction = actionEnum; return this; }
            public void SetShowAsAction(ShowAsAction actionEnum) => ShowAsAction = actionEnum;
            public override string ToString() => TitleFormatted?.ToString();
        }
    }
}
