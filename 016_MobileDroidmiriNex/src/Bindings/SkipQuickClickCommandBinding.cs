/*
 * Runs a bound command on view clicks through a wrapper made by ISkipQuickClickCommandFactory with
 * a 300 millisecond interval, and keeps the view's Enabled state matched to that wrapper's
 * CanExecute. Each new value disposes the previous wrapper before a new one is created, and
 * Dispose removes the click handler and disposes the current wrapper.
 */
using Android.Views;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands;
using MvvmCross.Binding.Droid.Target;
using System;
using System.Windows.Input;

namespace Mobile.Droid.miriNex.Bindings
{
    public class SkipQuickClickCommandBinding : MvxAndroidTargetBinding
    {
        public const string Name = "SkipQuickClickCommandBinding";


        public SkipQuickClickCommandBinding(View view)
            : base(view)
        {
            _skipQuickClickCommandFactory = Resolver.Instance.Resolve<ISkipQuickClickCommandFactory>();

            _view = view;
            _view.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (_mobileCommand != null && _mobileCommand.CanExecute())
            {
                _mobileCommand.Execute();
            }
        }

        public override Type TargetType => typeof(ICommand);

        protected override void SetValueImpl(object target, object value)
        {
            // The old wrapper is released first, so a null value ends with no command; clicks then
            // do nothing and Enabled keeps its last value.
            TryUnsubscribeAndDisposeMobileCommand();

            if (value is null)
                return;

            _mobileCommand = _skipQuickClickCommandFactory.Create((ICommand) value, 300.Milliseconds());
            _mobileCommand.CanExecuteChanged += OnCanExecuteChanged;

            // Enabled is set right away, not only when CanExecuteChanged is next raised.
            UpdateViewEnabled();
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateViewEnabled();
        }

        private void UpdateViewEnabled()
        {
            if (_mobileCommand != null)
            {
                _view.Enabled = _mobileCommand.CanExecute();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.Click -= OnClick;
                TryUnsubscribeAndDisposeMobileCommand();
            }

            base.Dispose(isDisposing);
        }

        private void TryUnsubscribeAndDisposeMobileCommand()
        {
            if (_mobileCommand == null)
            {
                return;
            }

            // The handler is removed before disposal and the field is cleared, so a second call
            // returns early.
            _mobileCommand.CanExecuteChanged -= OnCanExecuteChanged;
            _mobileCommand.Dispose();
            _mobileCommand = null;
        }

        private readonly View _view;
        private readonly ISkipQuickClickCommandFactory _skipQuickClickCommandFactory;

        [CanBeNull]
        private IMobileCommand _mobileCommand;
    }
}
