/*
 * Imitates the AndroidX DialogFragment: Show commits an add, the Dialog is built when the
 * fragment's inflater is asked for, shown on start, hidden on stop and dismissed with the view,
 * but the dialog's state is never saved or restored across recreation as AndroidX does.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>A fragment shown in its own Dialog: Show adds it, the dialog opens on start, and dismissing it removes the fragment.</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public const int StyleNormal = 0;
        public const int StyleNoTitle = 1;
        public const int StyleNoFrame = 2;
        public const int StyleNoInput = 3;

        private bool _cancelable = true;
        private bool _dismissed = true;
        private bool _viewDestroyed;
        private int _backStackId = -1;

        public DialogFragment()
        {
        }

        public DialogFragment(int contentLayoutId) : base(contentLayoutId)
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get; private set; }

        public virtual bool ShowsDialog { get; set; } = true;

        public int Theme { get; private set; }

        public int Style { get; private set; }

        public virtual bool Cancelable
        {
            get => _cancelable;
            set
            {
                _cancelable = value;
                Dialog?.SetCancelable(value);
            }
        }

        public Dialog RequireDialog() => Dialog ?? throw new Java.Lang.IllegalStateException($"DialogFragment {this} does not have a Dialog.");

        /// <summary>
        /// Only stores style and theme in this stub; AndroidX SetStyle also switches to the
        /// platform panel theme for StyleNoFrame and StyleNoInput when no theme is given.
        /// </summary>
        public void SetStyle(int style, int theme)
        {
            Style = style;
            if (theme != 0)
                Theme = theme;
        }

        public virtual void Show(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            _dismissed = false;
            transaction.Add(this, tag);
            _viewDestroyed = false;
            _backStackId = transaction.Commit();
            return _backStackId;
        }

        public virtual void ShowNow(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).CommitNow();
        }

        public virtual void Dismiss() => DismissInternal(false);

        public virtual void DismissAllowingStateLoss() => DismissInternal(true);

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext(), Theme);

        /// <summary>
        /// An empty body here; in AndroidX SetupDialog drops the title for StyleNoFrame and
        /// StyleNoInput and, for StyleNoInput, makes the window neither focusable nor touchable.
        /// </summary>
        public virtual void SetupDialog(Dialog dialog, int style)
        {
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_viewDestroyed)
                DismissInternal(true, true);
        }

        public override LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            var inflater = base.OnGetLayoutInflater(savedInstanceState);
            if (!ShowsDialog)
                return inflater;
            if (Dialog == null)
            {
                Dialog = OnCreateDialog(savedInstanceState);
                SetupDialog(Dialog, Style);
                Dialog.SetCancelable(_cancelable);
                Dialog.SetOnCancelListener(this);
                Dialog.SetOnDismissListener(this);
            }

            return inflater;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (ShowsDialog && Dialog != null && View != null && View.Parent == null)
                Dialog.SetContentView(View);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null)
            {
                _viewDestroyed = false;
                Dialog.Show();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            Dialog?.Hide();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (Dialog != null)
            {
                _viewDestroyed = true;
                Dialog.SetOnDismissListener(null);
                Dialog.Dismiss();
                if (!_dismissed)
                    OnDismiss(Dialog);
                Dialog = null;
            }
        }

        private void DismissInternal(bool allowStateLoss, bool fromOnDismiss = false)
        {
            if (_dismissed)
                return;
            _dismissed = true;
            if (Dialog != null)
            {
                Dialog.SetOnDismissListener(null);
                if (!fromOnDismiss)
                    Dialog.Dismiss();
            }

            _viewDestroyed = true;
            if (_backStackId >= 0)
            {
                ParentFragmentManager.PopBackStack();
                _backStackId = -1;
            }
            else if (Manager != null)
            {
                var transaction = Manager.BeginTransaction().Remove(this);
                if (allowStateLoss)
                    transaction.CommitAllowingStateLoss();
                else
                    transaction.Commit();
            }
        }
    }
}
