// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Windows.Input;
using Android.Views;
using MvvmCross.Platform.WeakSubscription;

namespace MvvmCross.Binding.Droid.Target
{
    /// <summary>
    /// A command on a view's Click: a click executes it when it can execute, and the view is
    /// enabled only while it can.
    /// </summary>
    public class MvxViewClickBinding : MvxAndroidTargetBinding
    {
        private View _subscribedView;
        private ICommand _command;
        private IDisposable _canExecuteSubscription;

        public MvxViewClickBinding(View view)
            : base(view)
        {
            _subscribedView = view;
            view.Click += OnClick;
        }

        public override Type TargetType => typeof(ICommand);

        protected override void SetValueImpl(object target, object value)
        {
            _canExecuteSubscription?.Dispose();
            _canExecuteSubscription = null;
            _command = value as ICommand;
            if (_command != null)
            {
                _canExecuteSubscription = _command.WeakSubscribe(OnCanExecuteChanged);
            }

            RefreshEnabled();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _canExecuteSubscription?.Dispose();
                _canExecuteSubscription = null;
                if (_subscribedView != null)
                {
                    _subscribedView.Click -= OnClick;
                    _subscribedView = null;
                }
            }

            base.Dispose(isDisposing);
        }

        private void OnClick(object sender, EventArgs e)
        {
            var command = _command;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            RefreshEnabled();
        }

        private void RefreshEnabled()
        {
            if (Target is View view)
            {
                view.Enabled = _command != null && _command.CanExecute(null);
            }
        }
    }
}
