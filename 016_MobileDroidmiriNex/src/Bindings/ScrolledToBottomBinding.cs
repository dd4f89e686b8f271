/*
 * Runs a bound command when a DecoratedRecyclerView reports it has scrolled to the bottom; the
 * command runs only when it is set and CanExecute(null) returns true.
 */
using Android.Views;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.Target;
using System;
using System.Windows.Input;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ScrolledToBottomBinding : MvxAndroidTargetBinding
    {               
        public const string Name = "ScrolledToBottomBinding";


        public ScrolledToBottomBinding(View view)
            : base(view)
        {
            // The view must be a DecoratedRecyclerView; another View type makes the cast throw.
            _view = ((DecoratedRecyclerView)view).NotNull();
            _view.ScrolledToBottom += OnScrolledToBottom;
        }

        public override Type TargetType => typeof(ICommand);

        private void OnScrolledToBottom()
        {
            if (_command != null && _command.CanExecute(null))
            {
                _command.Execute(null);
            }
        }

        protected override void SetValueImpl(object target, object value)
        {
            // A null value clears the command, and later bottom scrolls then do nothing.
            _command = (ICommand)value;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.ScrolledToBottom -= OnScrolledToBottom;
            }

            base.Dispose(isDisposing);
        }

        private readonly DecoratedRecyclerView _view;
        private ICommand _command;
    }
}
