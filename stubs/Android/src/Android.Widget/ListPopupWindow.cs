using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>A list shown in its own window over the screen while showing; the device taps its rows through ListView.PerformItemClick.</summary>
    public class ListPopupWindow : Java.Lang.Object
    {
        public const int PositionPromptAbove = 0;
        public const int PositionPromptBelow = 1;
        public const int MatchParent = -1;
        public const int WrapContent = -2;

        private readonly FrameLayout _root;
        private IListAdapter _adapter;
        private AdapterView.IOnItemClickListener _listener;

        public ListPopupWindow(Context context) : this(context, null, 0, 0) { }

        public ListPopupWindow(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }

        public ListPopupWindow(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public ListPopupWindow(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            _root = new FrameLayout(context);
            // The list exists from construction here, while Android's ListView property is null
            // until the first Show.
            ListView = new ListView(context);
            ListView.ItemClick += (sender, e) =>
            {
                _listener?.OnItemClick(e.Parent, e.View, e.Position, e.Id);
                ItemClick?.Invoke(this, e);
            };
            _root.AddView(ListView, new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.WrapContent));
        }

        public event EventHandler DismissEvent;

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public ListView ListView { get; }

        public View AnchorView { get; set; }

        public int Width { get; set; } = WrapContent;

        public int Height { get; set; } = WrapContent;

        public int HorizontalOffset { get; set; }

        public int VerticalOffset { get; set; }

        public bool Modal { get; set; }

        public int PromptPosition { get; set; }

        public ListPopupWindowInputMethodMode InputMethodMode { get; set; }

        public Drawable Background { get; private set; }

        public bool IsShowing => ShownWindows.Roots.Contains(_root);

        public void SetAdapter(IListAdapter adapter)
        {
            _adapter = adapter;
            ListView.Adapter = adapter;
        }

        public void SetBackgroundDrawable(Drawable d) => Background = d;

        public void SetOnItemClickListener(AdapterView.IOnItemClickListener listener) => _listener = listener;

        public void SetSelection(int position)
        {
            if (IsShowing && ListView.ChoiceMode != ChoiceMode.None && position >= 0)
                ListView.SetItemChecked(position, true);
        }

        public void Show()
        {
            // This stub does nothing on a showing popup, while Android's Show updates its size and
            // position.
            if (IsShowing)
                return;
            ShownWindows.Add(_root);
            Showing.Add(this);
        }

        public void PostShow() { }

        /// <summary>The back key dismisses a modal popup that is the top window, as its focused window takes the key on Android.</summary>
        internal static bool DismissModalOnTop()
        {
            var popup = Showing.LastOrDefault(p => p.Modal && p._root == ShownWindows.Top);
            popup?.Dismiss();
            return popup != null;
        }

        private static readonly List<ListPopupWindow> Showing = new List<ListPopupWindow>();

        public void Dismiss()
        {
            if (!IsShowing)
                return;
            ShownWindows.Remove(_root);
            Showing.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
