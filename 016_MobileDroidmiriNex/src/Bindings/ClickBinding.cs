using System;
using System.Windows.Input;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.WeakSubscription;
using View = Android.Views.View;
namespace Mobile.Droid.miriNex.Bindings {
  /// <summary>
  /// Touch binding to execute given command on in current scope.
  /// </summary>
  public sealed class ClickBinding : MvxAndroidTargetBinding {

    /// <summary>
    /// The name under which this binding is registered and referenced from layouts.
    /// </summary>
    [PublicAPI]
    public const string Name = "ClickBinding";

    /// <summary>
    /// The touch subscription
    /// </summary>
    private IDisposable _clickSubscription;

    /// <summary>
    /// The command
    /// </summary>
    private ICommand _command;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClickBinding"/> class.
    /// </summary>
    /// <param name="view">The view.</param>
    public ClickBinding(View view) : base(view) {
      // A weak subscription, so the view's click event does not keep this binding alive; it is
      // released in Dispose.
      _clickSubscription = view.WeakSubscribe(nameof(view.Click), OnClick);
    }

    /// <summary>
    /// The only supported target type is ICommand.
    /// </summary>
    /// <value>
    /// The type of the target.
    /// </value>
    public override Type TargetType => typeof(ICommand);

    /// <summary>
    /// Handles the <see cref="View.Click"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnClick(object sender, EventArgs args) {
      // Clicks are ignored while no command is bound or the command refuses to run. The parameter
      // passed is always null.
      if (_command == null || !_command.CanExecute(null))
        return;

      _command.Execute(null);
    }

    /// <summary>
    /// Sets the value.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <param name="value">The value.</param>
    protected override void SetValueImpl(object target, object value) {
      // A null value clears the command, so later clicks do nothing. A value that is not an
      // ICommand throws here.
      _command = (ICommand)value;
    }

    /// <summary>
    /// Disposes this instance.
    /// </summary>
    /// <param name="isDisposing">if set to <c>true</c> then dispose all owned objects.</param>
    protected override void Dispose(bool isDisposing) {
      if (isDisposing) {
        // Dropping the subscription stops clicks from reaching a disposed binding.
        _clickSubscription?.Dispose();
        _clickSubscription = null;
      }

      base.Dispose(isDisposing);
    }
  }
}
