/*
 * Typed binding that sets a TextView's text color from a nullable Color, converted with
 * ToAndroidColor.
 */
using Core.Framework.Extension.Exceptions;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension.System;
namespace Mobile.Droid.miriNex.Bindings {
  /// <seealso cref="MvvmCross.Binding.Droid.Target.MvxAndroidTargetBinding&lt;Android.Widget.TextView, Core.Framework.Extension.System.Color?&gt;" />
  public class TextViewTextColorToPclColorBinding : MvxAndroidTargetBinding<TextView, Color?> {

    [PublicAPI]
    public const string Name = "TextViewTextColorToPclColorBinding";

    /// <summary>
    /// The target view
    /// </summary>
    private readonly TextView _view;

    /// <inheritdoc />
    public TextViewTextColorToPclColorBinding(TextView view) : base(view) {
      _view = view;
    }

    /// <inheritdoc />
    protected override void SetValueImpl(TextView target, Color? pclColor) {
      // A null color is ignored, so the text keeps whatever color it had before instead of being
      // reset.
      if (!pclColor.HasValue) {
        return;
      }

      _view.SetTextColor(pclColor.NotNull().ToAndroidColor());
    }
  }
}
