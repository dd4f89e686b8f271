/*
 * Moves a ConstraintLayout guideline's end offset according to whether a bound string has text.
 */
using System;
using Core.Framework.Extension.Extensions;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;
using static AndroidX.ConstraintLayout.Widget.ConstraintLayout;
using DimensionId = Mobile.Droid.miriNex.Resource.Dimension;
namespace Mobile.Droid.miriNex.Bindings {
  public class GuidelineBinding : MvxAndroidTargetBinding {
    [PublicAPI]
    public const string Name = "GuidelineBinding";

    private readonly Guideline _guideline;

    public GuidelineBinding(Guideline guideline) : base(guideline) {
      _guideline = guideline;
    }

    ///<inheritdoc />
    public override Type TargetType => typeof(string);

    ///<inheritdoc />
    protected override void SetValueImpl(object target, object value) {
      var superShortStringId = value as string;
      var parameters = (LayoutParams)_guideline.LayoutParameters;
      // When IsNullOrEmpty reports true, the GuidelineZero dimension is used; any other text uses
      // guideline_long_text. The float dimension goes through ToInt. Assigning the params back on
      // the next line makes Android apply the changed layout.
      parameters.GuideEnd = _guideline.Resources.GetDimension(superShortStringId.IsNullOrEmpty() ? DimensionId.GuidelineZero : DimensionId.guideline_long_text).ToInt();
      _guideline.LayoutParameters = parameters;
    }
  }
}
