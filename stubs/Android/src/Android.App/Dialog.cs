using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>A window over an activity. Show puts it on the screen and in ActivityThread.ShownDialogs; Dismiss takes it away.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private bool _created;
        private IDialogInterfaceOnCancelListener _cancelListener;
        private IDialogInterfaceOnDismissListener _dismissListener;
        private IDialogInterfaceOnShowListener _showListener;
        private string _title;

        public Dialog(Context context)
            : this(context, 0)
        {
        }

        public Dialog(Context context, int themeResId)
        {
            // The themeResId argument is ignored and Context keeps the context as passed, whereas
            // Android wraps it in a ContextThemeWrapper that carries the theme.
            Context = context ?? throw new Java.Lang.NullPointerException("context");
            OwnerActivity = context as Activity ?? (context as ContextWrapper)?.BaseContext as Activity;
            Window = new Window(context);
        }

        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected Dialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener)
            : this(context)
        {
            Cancelable = cancelable;
            _cancelListener = cancelListener;
        }

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        public event EventHandler ShowEvent;

        public Context Context { get; }

        public Activity OwnerActivity { get; set; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public bool CanceledOnTouchOutside { get; private set; } = true;

        public string Title => _title;

        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        public View CurrentFocus => Window.CurrentFocus;

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void SetCanceledOnTouchOutside(bool cancel)
        {
            if (cancel)
            {
                Cancelable = true;
            }

            CanceledOnTouchOutside = cancel;
        }

        public virtual void SetTitle(int titleId) => SetTitle(Context.Resources.GetString(titleId));

        public virtual void SetTitle(string title) => _title = title;

        public virtual void SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());

        public virtual void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => Window.SetContentView(view, @params);

        public virtual View FindViewById(int id) => Window.FindViewById(id);

        public T FindViewById<T>(int id)
            where T : View
            => FindViewById(id) as T;

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _cancelListener = listener;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _dismissListener = listener;

        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) => _showListener = listener;

        public void Create()
        {
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }
        }

        public virtual void Show()
        {
            // If the dialog is already showing, this stub returns at once, so a dialog hidden with
            // Hide stays Gone. Android's Show makes the decor view visible again.
            if (IsShowing)
            {
                return;
            }

            Create();
            OnStart();
            IsShowing = true;
            Window.AddToScreen();
            ActivityThread.DialogShown(this);
            _showListener?.OnShow(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Hide()
        {
            if (IsShowing)
            {
                Window.DecorView.Visibility = ViewStates.Gone;
            }
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            IsShowing = false;
            Window.RemoveFromScreen();
            ActivityThread.DialogDismissed(this);
            OnStop();
            _dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            // Here the listeners and events run synchronously and on every call. Android posts
            // them to the dialog's handler and sends cancel only once per Show.
            _cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void OnBackPressed()
        {
            if (Cancelable)
            {
                Cancel();
            }
        }

        /// <summary>A touch outside the dialog, as the device does it.</summary>
        public void TouchOutside()
        {
            // There is no IsShowing check here; Android's touch handling cancels only a dialog
            // that is showing.
            if (Cancelable && CanceledOnTouchOutside)
            {
                Cancel();
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }
    }
}
