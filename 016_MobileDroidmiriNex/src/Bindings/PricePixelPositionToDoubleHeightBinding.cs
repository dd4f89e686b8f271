/*
 * Sizes a FrameLayout from a pixel position and shows it only when it is tall enough. The height
 * is twice the position, set as new layout params with full parent width, and visibility depends
 * on the minimum height read from the AutoScaleButtonHeight dimension and on the first child's
 * height.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Extensions;
using MvvmCross.Binding.Droid.Target;
using System;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Bindings
{
    public class PricePixelPositionToDoubleHeightBinding : MvxAndroidTargetBinding
    {
        public const string Name = "PricePixelPositionToDoubleHeightBinding";
        
        private const int DoubleSizeForChildCenterAlignment = 2;
        private const double ContainerToChildHeightVisibilityFactor = 1.5d;

        public PricePixelPositionToDoubleHeightBinding(FrameLayout containerView)
            : base(containerView)
        {
            _containerView = containerView;
            var minHeightDp = containerView.Resources.GetDimension(Resource.Dimension.AutoScaleButtonHeight);
            // Read once, so later changes in density are not picked up.
            _minContainerPixelHeightForVisibilityAllowed = minHeightDp;
        }

        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                return;
            }

            var positionPixel = (double)value;
            // The checked conversion throws OverflowException when the doubled value is outside
            // the int range; a fractional result is truncated, e.g. 40.6 doubles to 81.2 and
            // becomes 81.
            var heightPixel = checked((int) ((double) (positionPixel * DoubleSizeForChildCenterAlignment)));

            if (heightPixel < 0)
            {
                // A negative height is clamped to 0 and visibility is left as it was.
                heightPixel = 0;
            }
            else
            {
                var childHeight = _containerView.GetChildAt(0).Height;
                // Example: with a minimum of 48 and a 30 px child, 81 is above 48 and above 45, so
                // the container is visible; 40 fails the first test and hides it.
                var isHeightPixelAllowed = heightPixel > _minContainerPixelHeightForVisibilityAllowed && heightPixel > childHeight * ContainerToChildHeightVisibilityFactor;

                _containerView.Visibility = isHeightPixelAllowed ? ViewStates.Visible : ViewStates.Invisible;
            }

            var layoutParams = new FrameLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent)
            {
                Height = heightPixel
            };

            _containerView.LayoutParameters = layoutParams;
        }

        private readonly double _minContainerPixelHeightForVisibilityAllowed;

        private readonly FrameLayout _containerView;
    }
}
