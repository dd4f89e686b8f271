// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Windows.Input;
using Android.Views;

namespace MvvmCross.Binding.Droid.Target
{
    /// <summary>
    /// A command on a view's LongClick: a long click executes it when it can execute, and is then
    /// handled.
    /// </summary>
    public class MvxViewLongClickBinding : MvxAndroidTargetBinding
    {
        private View _subscribedView;
        private ICommand _command;

        public MvxViewLongClickBinding(View view)
            : base(view)
        {
            _subscribedView = view;
            view.LongClick += OnLongClick;
        }

        public override Type TargetType => typeof(ICommand);

        protected override void SetValueImpl(object target, object value)
        {
            _command = value as ICommand;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribedView != null)
            {
                _subscribedView.LongClick -= OnLongClick;
                _subscribedView = null;
            }

            base.Dispose(isDisposing);
        }

        private void OnLongClick(object sender, View.LongClickEventArgs e)
        {
            var command = _command;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
                e.Handled = true;
            }
        }
    }
}
