/*
 * Sets a ConstraintLayout's background from a StickyButtonState. Active and AlreadyTriggered each
 * get a drawable resource, and ReadyToBeTriggered gets a plain theme color.
 */
using System;
using Common.ViewModels.Orders.Modify.Position;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;
using Android.Graphics;
using Android.Graphics.Drawables;
using Mobile.Droid.miriNex.Extensions;
namespace Mobile.Droid.miriNex.Bindings {
  public class StickyButtonBackgroundBinding : MvxAndroidTargetBinding {
    [PublicAPI]
    public const string Name = "StickyButtonBackgroundBinding";

    private readonly ConstraintLayout _view;

    public StickyButtonBackgroundBinding(ConstraintLayout view) : base(view) {
      _view = view;
    }

    ///<inheritdoc />
    public override Type TargetType => typeof(object);

    ///<inheritdoc />
    protected override void SetValueImpl(object target, object value) {
      var state = (StickyButtonState)value;

      // Any other state value matches no case and leaves the current background unchanged.
      switch (state) {
        case StickyButtonState.Active:
          SetDrawable(Resource.Drawable.sticky_bg_up_active);
          return;
        case StickyButtonState.AlreadyTriggered:
          SetDrawable(Resource.Drawable.sticky_bg_up_triggered);
          return;
        case StickyButtonState.ReadyToBeTriggered:
          _view.SetBackgroundColor(GetColor(Resource.Color.themePrimaryL1));
          return;
      }
    }

    private void SetDrawable(int drawableResourceId) {
      // The drawable is resolved through the view's own context, so it uses that context's theme
      // and resources. Replacing Background discards the previous drawable or color.
      var drawable = ContextCompat.GetDrawable(_view.Context, drawableResourceId);
      _view.Background = drawable;
    }

    /// <summary>
    /// Turns a resource id into a color through the ColorFromResourceId extension. It is static
    /// because it uses no view state.
    /// </summary>
    private static Color GetColor(int id) {
      return id.ColorFromResourceId();
    }
  }
}
