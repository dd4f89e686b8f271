/*
 * Drives a view's Visibility from a bound command. The view's state comes from whether a command
 * is set and its CanExecute(null) returns true, mapped through ToViewState, and it is refreshed on
 * each new value and on each CanExecuteChanged raise.
 */
using System;
using System.Windows.Input;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;
using View = Android.Views.View;
using Mobile.Droid.miriNex.Extensions;
namespace Mobile.Droid.miriNex.Bindings {
  public class VisibilityFromCommandExecutabilityBinding : MvxAndroidTargetBinding {
    [PublicAPI]
    public const string Name = "VisibilityFromCommandExecutabilityBinding";

    private readonly View _view;

    /// <summary>
    /// The command
    /// </summary>
    [CanBeNull]
    private ICommand _command;

    public VisibilityFromCommandExecutabilityBinding(View view) : base(view) {
      _view = view;
    }

    ///<inheritdoc />
    public override Type TargetType => typeof(ICommand);

    ///<inheritdoc />
    protected override void SetValueImpl(object target, object value) {
      // Unhooking the old command first keeps a replaced command from changing this view later and
      // avoids duplicate handlers.
      TryToUnsubscribeFromCommand();

      // Null or a non-command value makes CanExecuteCommand return false, so the view takes the
      // state ToViewState gives for false.
      _command = value as ICommand;
      if (_command != null) {
        _command.CanExecuteChanged += OnCanExecuteChanged;
      }

      UpdateVisibility();
    }

    private void TryToUnsubscribeFromCommand() {
      if (_command == null)
        return;

      _command.CanExecuteChanged -= OnCanExecuteChanged;
    }

    private void OnCanExecuteChanged(object sender, EventArgs e) {
      UpdateVisibility();
    }

    private void UpdateVisibility() {
      _view.Visibility = CanExecuteCommand().ToViewState();
    }

    private bool CanExecuteCommand() {
      return _command != null && _command.CanExecute(null);
    }

    protected override void Dispose(bool isDisposing) {
      if (isDisposing) {
        // Removes the handler so the command no longer refers back to this binding after disposal.
        TryToUnsubscribeFromCommand();
      }

      base.Dispose(isDisposing);
    }
  }
}
