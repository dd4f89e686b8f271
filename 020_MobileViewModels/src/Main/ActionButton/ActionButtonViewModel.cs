/*
 * Mirrors the floating action button provider's current command into bindable Command, ButtonType
 * and IsVisible properties. Each setter raises PropertyChanged only when its value actually
 * changes. The provider is re-read whenever it reports a change.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Main.ActionButton
{
    [Export(InstanceKind.PerDependency, typeof(IActionButtonViewModel))]
    public class ActionButtonViewModel : ViewModel, IActionButtonViewModel, IDisposable
    {
        private readonly IFloatingActionButtonCommandProvider _floatingActionButtonCommandProvider;

        private ActionButtonType? _buttonType;
        private IMobileCommand _command;
        private bool _isVisible;

        public ActionButtonViewModel(IFloatingActionButtonCommandProvider floatingActionButtonCommandProvider)
        {
            _floatingActionButtonCommandProvider = floatingActionButtonCommandProvider;
            _floatingActionButtonCommandProvider.CommandChanged += OnCommandChanged;
            // An initial sync is needed because the provider may already hold a command before any
            // change event fires.
            OnCommandChanged();
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set
            {
                if (value == _isVisible)
                {
                    return;
                }

                _isVisible = value;

                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        public IMobileCommand Command
        {
            get => _command;
            private set
            {
                if (value == _command)
                {
                    return;
                }

                _command = value;
                RaisePropertyChanged(nameof(Command));
            }
        }

        public ActionButtonType? ButtonType
        {
            get => _buttonType;
            private set
            {
                if (value == _buttonType)
                {
                    return;
                }

                _buttonType = value;

                RaisePropertyChanged(nameof(ButtonType));
            }
        }

        private void OnCommandChanged()
        {
            // With no command, the null-conditional reads give a null command and type and the
            // button is hidden. Command and type are set before visibility, so a view that shows
            // the button finds both already filled in.
            Command = _floatingActionButtonCommandProvider.ActionButtonCommand?.Command;
            ButtonType = _floatingActionButtonCommandProvider.ActionButtonCommand?.ButtonType;
            IsVisible = _floatingActionButtonCommandProvider.ActionButtonCommand != null;
        }

        public void Dispose()
        {
            // The handler holds a reference to this instance. Unsubscribing lets the provider stop
            // calling into, and stop referencing, a disposed button.
            _floatingActionButtonCommandProvider.CommandChanged -= OnCommandChanged;
        }
    }
}
