/*
 * Builds the dialog by replaying the Builder's recorded steps in call order into one vertical
 * layout, so each view, list or button lands where its call came, unlike AndroidX, which keeps the
 * buttons in a bar at the bottom.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// A dialog with a title, an optional message, view or list of items (plain, single- or multi-choice) and up to three
    /// buttons (ids button1/2/3 as on Android); a tap on a button or a plain item runs its handler and closes the dialog.
    /// </summary>
    public class AlertDialog : AppCompatDialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;

        private readonly Dictionary<int, Button> _buttons = new Dictionary<int, Button>();
        private readonly LinearLayout _content;
        private readonly TextView _title;
        private readonly TextView _message;

        protected internal AlertDialog(Context context) : this(context, 0)
        {
        }

        protected internal AlertDialog(Context context, int themeResId) : base(context, themeResId)
        {
            _content = new LinearLayout(context) { Orientation = Orientation.Vertical };
            _title = new TextView(context) { Id = 16908310, Visibility = ViewStates.Gone };
            _message = new TextView(context) { Id = 16908299, Visibility = ViewStates.Gone };
            _content.AddView(_title);
            _content.AddView(_message);
            SetContentView(_content);
        }

        protected AlertDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ListView ListView { get; private set; }

        public Button GetButton(int whichButton) => _buttons.TryGetValue(whichButton, out var button) ? button : null;

        public override void SetTitle(Java.Lang.ICharSequence title)
        {
            base.SetTitle(title);
            _title.Text = title?.ToString();
            _title.Visibility = string.IsNullOrEmpty(_title.Text) ? ViewStates.Gone : ViewStates.Visible;
        }

        public void SetMessage(string message)
        {
            _message.Text = message;
            _message.Visibility = string.IsNullOrEmpty(message) ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Hides the text title only when this step runs, so a later SetTitle step shows it again
        /// beside the custom view; AndroidX's dialog shows just the custom title whenever one is
        /// set.
        /// </summary>
        internal void SetCustomTitle(Android.Views.View view)
        {
            _title.Visibility = ViewStates.Gone;
            _content.AddView(view, 0);
        }

        internal void AddBody(Android.Views.View view) => _content.AddView(view);

        internal void SetList(ListView listView) => ListView = listView;

        /// <summary>
        /// Each call adds a new button, so a second call for the same which leaves the earlier
        /// button on screen while GetButton returns the newest; AndroidX's dialog keeps one button
        /// per slot.
        /// </summary>
        internal void AddButton(int which, int id, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = new Button(Context) { Id = id, Text = text };
            button.Click += (sender, args) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs(which));
                Dismiss();
            };
            _buttons[which] = button;
            _content.AddView(button);
        }

        /// <summary>Collects what the dialog shows and makes it.</summary>
        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private readonly int _theme;
            private readonly List<Action<AlertDialog>> _steps = new List<Action<AlertDialog>>();
            private bool _cancelable = true;
            private IDialogInterfaceOnCancelListener _cancelListener;
            private IDialogInterfaceOnDismissListener _dismissListener;

            public Builder(Context context) : this(context, 0)
            {
            }

            public Builder(Context context, int themeResId)
            {
                _context = context;
                _theme = themeResId;
            }

            public Context Context => _context;

            public Builder SetTitle(string title) => Step(d => d.SetTitle(title == null ? null : new Java.Lang.String(title)));

            public Builder SetTitle(int titleId) => SetTitle(_context.GetString(titleId));

            public Builder SetCustomTitle(Android.Views.View customTitleView) => Step(d => d.SetCustomTitle(customTitleView));

            public Builder SetMessage(string message) => Step(d => d.SetMessage(message));

            public Builder SetMessage(int messageId) => SetMessage(_context.GetString(messageId));

            public Builder SetView(Android.Views.View view) => Step(d => d.AddBody(view));

            public Builder SetView(int layoutResId) => Step(d => d.AddBody(LayoutInflater.From(_context).Inflate(layoutResId, null)));

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.AddButton(ButtonPositive, 16908313, text, handler));

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.AddButton(ButtonNegative, 16908314, text, handler));

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.AddButton(ButtonNeutral, 16908315, text, handler));

            public Builder SetCancelable(bool cancelable)
            {
                _cancelable = cancelable;
                return this;
            }

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
            {
                _cancelListener = listener;
                return this;
            }

            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener)
            {
                _dismissListener = listener;
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) =>
                List(items, ChoiceMode.None, null, (dialog, position) =>
                {
                    handler?.Invoke(dialog, new DialogClickEventArgs(position));
                    dialog.Dismiss();
                });

            public Builder SetSingleChoiceItems(IListAdapter adapter, int checkedItem, EventHandler<DialogClickEventArgs> handler) =>
                Step(d =>
                {
                    var list = new ListView(_context) { ChoiceMode = ChoiceMode.Single, Adapter = adapter };
                    if (checkedItem >= 0)
                        list.SetItemChecked(checkedItem, true);
                    list.ItemClick += (sender, args) => handler?.Invoke(d, new DialogClickEventArgs(args.Position));
                    d.SetList(list);
                    d.AddBody(list);
                });

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) =>
                List(items, ChoiceMode.Single, position => position == checkedItem, (dialog, position) => handler?.Invoke(dialog, new DialogClickEventArgs(position)));

            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler) =>
                List(items, ChoiceMode.Multiple, position => checkedItems != null && position < checkedItems.Length && checkedItems[position],
                    (dialog, position) =>
                    {
                        var isChecked = dialog.ListView.IsItemChecked(position);
                        if (checkedItems != null && position < checkedItems.Length)
                            checkedItems[position] = isChecked;
                        handler?.Invoke(dialog, new DialogMultiChoiceClickEventArgs(position, isChecked));
                    });

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context, _theme);
                foreach (var step in _steps)
                    step(dialog);
                dialog.SetCancelable(_cancelable);
                if (_cancelListener != null)
                    dialog.SetOnCancelListener(_cancelListener);
                if (_dismissListener != null)
                    dialog.SetOnDismissListener(_dismissListener);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }

            private Builder List(string[] items, ChoiceMode mode, Func<int, bool> isChecked, Action<AlertDialog, int> onClick) =>
                Step(d =>
                {
                    var list = new ListView(_context)
                    {
                        ChoiceMode = mode,
                        Adapter = new Android.App.AlertDialog.ItemsAdapter(_context, items, mode != ChoiceMode.None),
                    };
                    for (var i = 0; isChecked != null && i < (items?.Length ?? 0); i++)
                    {
                        if (isChecked(i))
                            list.SetItemChecked(i, true);
                    }

                    list.ItemClick += (sender, args) => onClick(d, args.Position);
                    d.SetList(list);
                    d.AddBody(list);
                });

            private Builder Step(Action<AlertDialog> step)
            {
                _steps.Add(step);
                return this;
            }
        }
    }
}
