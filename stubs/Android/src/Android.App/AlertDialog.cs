/*
 * Lays the dialog out in code as a plain vertical stack of title, message, list, custom frame and
 * buttons, instead of inflating Android's alert dialog layout. The builder queues setter calls
 * that Create replays on a new dialog. The dialog is built from these stored values when it is
 * first shown.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// A dialog with a title, a message or a custom view, a list of items, and up to three buttons (Button1 positive,
    /// Button2 negative, Button3 neutral). A button press calls its handler and dismisses the dialog.
    /// </summary>
    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        private readonly Dictionary<int, Button> _buttonViews = new Dictionary<int, Button>();
        private string _message;
        private View _customTitle;
        private View _view;
        private IListAdapter _adapter;
        private ChoiceMode _choiceMode;
        private int _checkedItem = -1;
        private bool[] _checkedItems;
        private EventHandler<DialogClickEventArgs> _itemHandler;
        private EventHandler<DialogMultiChoiceClickEventArgs> _multiHandler;

        protected AlertDialog(Context context)
            : base(context)
        {
        }

        protected AlertDialog(Context context, int themeResId)
            : base(context, themeResId)
        {
        }

        public string Message => _message;

        /// <summary>
        /// The list view is built only in OnCreate, when the dialog is first shown, so this is
        /// still null right after Builder.Create, whereas Android builds the list during Create.
        /// </summary>
        public ListView ListView { get; private set; }

        public Button GetButton(int whichButton)
        {
            _buttonViews.TryGetValue(whichButton, out var button);
            return button;
        }

        public void SetMessage(string message)
        {
            _message = message;
            if (ListView != null || _buttonViews.Count > 0)
            {
                var messageView = FindViewById<TextView>(Android.Resource.Id.Message);
                if (messageView != null)
                {
                    messageView.Text = message;
                }
            }
        }

        public void SetView(View view) => _view = view;

        public void SetCustomTitle(View customTitleView) => _customTitle = customTitleView;

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => _buttons[whichButton] = (text, handler);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var content = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            if (_customTitle != null)
            {
                content.AddView(_customTitle);
            }
            else if (Title != null)
            {
                content.AddView(new TextView(Context) { Id = Android.Resource.Id.Title, Text = Title });
            }

            if (_message != null)
            {
                content.AddView(new TextView(Context) { Id = Android.Resource.Id.Message, Text = _message });
            }

            if (_adapter != null)
            {
                ListView = new ListView(Context) { Id = Android.Resource.Id.List, ChoiceMode = _choiceMode, Adapter = _adapter };
                if (_choiceMode == ChoiceMode.Single && _checkedItem >= 0)
                {
                    ListView.SetItemChecked(_checkedItem, true);
                }

                for (var i = 0; _checkedItems != null && i < _checkedItems.Length; i++)
                {
                    ListView.SetItemChecked(i, _checkedItems[i]);
                }

                ListView.ItemClick += OnItemClick;
                content.AddView(ListView);
            }

            if (_view != null)
            {
                // As Android does, the view set on the dialog sits in the frame android:id/custom.
                var custom = new FrameLayout(Context) { Id = Android.Resource.Id.Custom };
                custom.AddView(_view);
                content.AddView(custom);
            }

            foreach (var which in new[] { (int)DialogButtonType.Positive, (int)DialogButtonType.Negative, (int)DialogButtonType.Neutral })
            {
                if (!_buttons.TryGetValue(which, out var button))
                {
                    continue;
                }

                var view = new Button(Context) { Id = ButtonId(which), Text = button.Text };
                view.Click += (_, _) =>
                {
                    button.Handler?.Invoke(this, new DialogClickEventArgs(which));
                    Dismiss();
                };
                _buttonViews[which] = view;
                content.AddView(view);
            }

            SetContentView(content);
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            switch (_choiceMode)
            {
                case ChoiceMode.Multiple:
                    // The caller's checkedItems array is only read, so it keeps its starting
                    // values; Android writes each click's new checked state back into that array.
                    _multiHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs(e.Position, ListView.IsItemChecked(e.Position)));
                    break;
                case ChoiceMode.Single:
                    _itemHandler?.Invoke(this, new DialogClickEventArgs(e.Position));
                    break;
                default:
                    _itemHandler?.Invoke(this, new DialogClickEventArgs(e.Position));
                    Dismiss();
                    break;
            }
        }

        private static int ButtonId(int which) => which switch
        {
            (int)DialogButtonType.Positive => Android.Resource.Id.Button1,
            (int)DialogButtonType.Negative => Android.Resource.Id.Button2,
            _ => Android.Resource.Id.Button3,
        };

        public class Builder : Java.Lang.Object
        {
            private readonly int _theme;
            private readonly List<Action<AlertDialog>> _apply = new List<Action<AlertDialog>>();
            private bool _cancelable = true;
            private IDialogInterfaceOnCancelListener _onCancel;
            private IDialogInterfaceOnDismissListener _onDismiss;

            public Builder(Context context)
                : this(context, 0)
            {
            }

            public Builder(Context context, int themeResId)
            {
                Context = context;
                _theme = themeResId;
            }

            public Context Context { get; }

            public Builder SetTitle(string title) => Add(d => d.SetTitle(title));

            public Builder SetTitle(int titleId) => SetTitle(Context.Resources.GetString(titleId));

            /// <summary>
            /// Converting to a string drops any styling spans, which Android keeps in a dialog
            /// title.
            /// </summary>
            public Builder SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());

            public Builder SetCustomTitle(View customTitleView) => Add(d => d.SetCustomTitle(customTitleView));

            public Builder SetMessage(string message) => Add(d => d.SetMessage(message));

            public Builder SetMessage(int messageId) => SetMessage(Context.Resources.GetString(messageId));

            public Builder SetMessage(Java.Lang.ICharSequence message) => SetMessage(message?.ToString());

            /// <summary>
            /// The icon is ignored, both here and in the Drawable overload; Android shows it beside
            /// the title.
            /// </summary>
            public Builder SetIcon(int iconId) => this;

            public Builder SetIcon(Android.Graphics.Drawables.Drawable icon) => this;

            public Builder SetView(View view) => Add(d => d.SetView(view));

            public Builder SetView(int layoutResId) => Add(d => d.SetView(LayoutInflater.From(Context).Inflate(layoutResId, null)));

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Context.Resources.GetString(textId), handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Context.Resources.GetString(textId), handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, handler);

            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(Context.Resources.GetString(textId), handler);

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) =>
                Add(d => d.SetList(new ItemsAdapter(Context, items, false), ChoiceMode.None, -1, null, handler, null));

            public Builder SetAdapter(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler) =>
                Add(d => d.SetList(adapter, ChoiceMode.None, -1, null, handler, null));

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) =>
                Add(d => d.SetList(new ItemsAdapter(Context, items, true), ChoiceMode.Single, checkedItem, null, handler, null));

            public Builder SetSingleChoiceItems(IListAdapter adapter, int checkedItem, EventHandler<DialogClickEventArgs> handler) =>
                Add(d => d.SetList(adapter, ChoiceMode.Single, checkedItem, null, handler, null));

            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler) =>
                Add(d => d.SetList(new ItemsAdapter(Context, items, true), ChoiceMode.Multiple, -1, checkedItems, null, handler));

            public Builder SetCancelable(bool cancelable)
            {
                _cancelable = cancelable;
                return this;
            }

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener onCancelListener)
            {
                _onCancel = onCancelListener;
                return this;
            }

            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener onDismissListener)
            {
                _onDismiss = onDismissListener;
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(Context, _theme);
                foreach (var apply in _apply)
                {
                    apply(dialog);
                }

                dialog.SetCancelable(_cancelable);
                dialog.SetOnCancelListener(_onCancel);
                dialog.SetOnDismissListener(_onDismiss);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }

            private Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler) =>
                Add(d => d.SetButton((int)which, text, handler));

            private Builder Add(Action<AlertDialog> apply)
            {
                _apply.Add(apply);
                return this;
            }
        }

        private void SetList(IListAdapter adapter, ChoiceMode mode, int checkedItem, bool[] checkedItems, EventHandler<DialogClickEventArgs> itemHandler, EventHandler<DialogMultiChoiceClickEventArgs> multiHandler)
        {
            _adapter = adapter;
            _choiceMode = mode;
            _checkedItem = checkedItem;
            _checkedItems = checkedItems;
            _itemHandler = itemHandler;
            _multiHandler = multiHandler;
        }

        /// <summary>The rows of a dialog's list: one CheckedTextView per item.</summary>
        internal sealed class ItemsAdapter : BaseAdapter
        {
            private readonly Context _context;
            private readonly string[] _items;
            private readonly bool _checkable;

            public ItemsAdapter(Context context, string[] items, bool checkable)
            {
                _context = context;
                _items = items ?? Array.Empty<string>();
                _checkable = checkable;
            }

            public override int Count => _items.Length;

            public override Java.Lang.Object GetItem(int position) => new Java.Lang.String(_items[position]);

            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var view = convertView as CheckedTextView ?? new CheckedTextView(_context) { Id = Android.Resource.Id.Text1 };
                view.Text = _items[position];
                if (_checkable && parent is ListView list)
                {
                    view.Checked = list.IsItemChecked(position);
                }

                return view;
            }
        }
    }
}
