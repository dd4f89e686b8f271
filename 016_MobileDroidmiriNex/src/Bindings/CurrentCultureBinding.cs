using System;
using JetBrains.Annotations;
using Mobile.Infrastructure.Localization;
using MvvmCross.Binding.Droid.Target;
using Android.Views;
namespace Mobile.Droid.miriNex.Bindings {
  /// <seealso cref="MvvmCross.Binding.Droid.Target.MvxAndroidTargetBinding" />
  public class CurrentCultureBinding : MvxAndroidTargetBinding {

    /// <summary>
    /// The name under which this binding is registered and referenced from layouts.
    /// </summary>
    [PublicAPI]
    public const string Name = "CurrentCultureBinding";

    /// <inheritdoc />
    public CurrentCultureBinding(object target) : base(target) {

    }

    /// <inheritdoc />
    protected override object ConvertValueToSpecificTypeBeforeSet(object value) {
      // The bound value is always discarded. Any change of the source value only signals that
      // localization must be reset.
      return null;
    }

    /// <summary>
    /// The only supported target type is ILocalizationResetView.
    /// </summary>
    /// <value>
    /// The type of the target.
    /// </value>
    public override Type TargetType => typeof(ILocalizationResetView);

    /// <summary>
    /// Sets the value.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <param name="value">The value.</param>
    protected override void SetValueImpl(object target, object value) {
      // Targets that do not implement the reset interface are left untouched.
      var platformSpecificKeyboardListenerHack = target as ILocalizationResetView;
      platformSpecificKeyboardListenerHack?.ResetLocalization();
    }
  }
}
