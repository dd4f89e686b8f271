using System;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension.System;
using Android.Views;
namespace Mobile.Droid.miriNex.Bindings {
  /// <seealso cref="MvvmCross.Binding.Droid.Target.MvxAndroidTargetBinding" />
  public class BackgroundPclColorBinding : MvxAndroidTargetBinding {

    /// <summary>
    /// The name under which this binding is registered and referenced from layouts.
    /// </summary>
    [PublicAPI]
    public const string Name = "BackgroundPclColorBinding";

    /// <summary>
    /// The target view
    /// </summary>
    private readonly View _view;

    /// <inheritdoc />
    public BackgroundPclColorBinding(View view) : base(view) {
      _view = view;
    }

    /// <summary>
    /// The target type is object.
    /// </summary>
    /// <value>
    /// The type of the target.
    /// </value>
    public override Type TargetType => typeof(object);

    /// <summary>
    /// Sets the value.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <param name="value">The value.</param>
    protected override void SetValueImpl(object target, object value) {
      // A null colour keeps the current background.
      if (value == null) {
        return;
      }

      // The value must be a boxed Color; any other type throws here while unboxing.
      var pclColor = (Color)value;
      // The colour replaces any background drawable on the view.
      _view.SetBackgroundColor(pclColor.ToAndroidColor());
    }
  }
}
