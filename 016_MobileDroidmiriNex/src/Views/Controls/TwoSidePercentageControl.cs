/*
 * A horizontal bar split into two weighted sides with percentage labels and a divider between
 * them. Each percentage becomes its side's layout weight, so the sides share the width in the
 * ratio of the two values. The two setters are independent, so callers set both, and whichever
 * setter runs last decides the divider visibility and the side backgrounds. A value of 0 hides
 * that side's label, 100 rounds that side's background, and either value hides the divider.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using LinearLayout = Android.Widget.LinearLayout;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.TwoSidePercentageControl")]
    public class TwoSidePercentageControl : LinearLayout
    {
        /// <summary>
        /// The side layout parameters are cached once and changed in place by the setters. The as
        /// cast leaves them null if the layout gives the sides a different parameter type.
        /// </summary>
        private readonly LinearLayout.LayoutParams _leftLayoutParams;
        private readonly LinearLayout.LayoutParams _rightLayoutParams;

        private readonly FrameLayout _leftSide;
        private readonly FrameLayout _rightSide;

        private readonly View _divider;

        private readonly TextView _leftSideText;
        private readonly TextView _rightSideText;

        public TwoSidePercentageControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.two_side_percentage_control, this, true);

            _divider = FindViewById<View>(Resource.Id.control_two_side_percentage_control_divider);
            _leftSide = FindViewById<FrameLayout>(Resource.Id.control_two_side_percentage_control_left_side);
            _rightSide = FindViewById<FrameLayout>(Resource.Id.control_two_side_percentage_control_right_side);
            _leftSideText = FindViewById<TextView>(Resource.Id.control_two_side_percentage_control_left_side_text_view);
            _rightSideText = FindViewById<TextView>(Resource.Id.control_two_side_percentage_control_right_side_text_view);
            _leftLayoutParams = _leftSide.LayoutParameters as LinearLayout.LayoutParams;
            _rightLayoutParams = _rightSide.LayoutParameters as LinearLayout.LayoutParams;
        }
        public int LeftPercentage
        {
            // The float weight is truncated back to an int.
            get => (int)_leftLayoutParams.Weight;

            set
            {
                // The divider is hidden when this side takes the whole bar or none of it.
                _divider.Visibility = (value == 0 || value == 100) ? ViewStates.Gone : ViewStates.Visible;

                if (value == 100)
                {
                    _leftSide.SetBackgroundResource(Resource.Drawable.left_side_rounded);
                }
                else
                {
                    _leftSide.SetBackgroundResource(Resource.Drawable.left_side_not_rounded);
                    _rightSide.SetBackgroundResource(Resource.Drawable.right_side_not_rounded);
                }
                _leftLayoutParams.Weight = value;
                // For example, 35 becomes "35%", and a value of 0 hides that label.
                _leftSideText.Text = $"{value}%";
                _leftSideText.Visibility = value == 0 ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public int RightPercentage
        {
            get => (int)_rightLayoutParams.Weight;

            set
            {
                // Mirrors the left setter: 0 or 100 hides the divider.
                _divider.Visibility = (value == 0 || value == 100) ? ViewStates.Gone : ViewStates.Visible;

                if (value == 100)
                {
                    _rightSide.SetBackgroundResource(Resource.Drawable.right_side_rounded);
                }
                else
                {
                    _leftSide.SetBackgroundResource(Resource.Drawable.left_side_not_rounded);
                    _rightSide.SetBackgroundResource(Resource.Drawable.right_side_not_rounded);
                }

                // The weight is relative to the left side's weight; for example, 30 and 70 give
                // the right side 70 percent of the width.
                _rightLayoutParams.Weight = value;
                _rightSideText.Text = $"{value}%";
                _rightSideText.Visibility = value == 0 ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
