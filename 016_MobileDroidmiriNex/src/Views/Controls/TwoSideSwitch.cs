/*
 * A switch with a radio-button option on each side. The switch's Checked state is the single
 * source of truth: false highlights the left option and true highlights the right. Clicking either
 * radio button sets the switch. A switch change re-syncs both radio buttons and raises
 * IsHighlightingRightOptionChanged. These handlers are attached on attach and removed on detach,
 * so the event is not raised while the view is detached.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.TwoSideSwitch")]
    public class TwoSideSwitch : LinearLayout
    {
        private readonly RadioButton _leftOptionView;
        private readonly RadioButton _rightOptionView;
        private readonly AndroidX.AppCompat.Widget.SwitchCompat _switch;

        public TwoSideSwitch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Indices 0 and 1 below follow the order of this attribute array.
            using (AndroidContextExtensions.DisposableTypedArray attributes = context.ObtainUnsortedStyledAttributes(attrs, new[] { Android.Resource.Attribute.TextAppearance, Android.Resource.Attribute.DividerPadding }))
            {
                // A value of 0 means no text appearance was given. The same id is applied to both
                // options.
                var textAppearance = attributes.GetResourceId(0, 0);
                // The DividerPadding dimension is reused as equal start and end padding around the
                // switch. The float is truncated to whole pixels, so 12.7 becomes 12.
                var switchCellSpacing = (int)attributes.GetDimension(1, 0);

                LayoutInflater.From(context).Inflate(Resource.Layout.control_two_side_switch, this, true);
                _leftOptionView = FindViewById<RadioButton>(Resource.Id.leftOption);
                TextViewCompat.SetTextAppearance(_leftOptionView, textAppearance);

                _switch = FindViewById<AndroidX.AppCompat.Widget.SwitchCompat>(Resource.Id.optionsSwitch);
                _switch.SetPaddingRelative(switchCellSpacing, _switch.PaddingTop, switchCellSpacing, _switch.PaddingBottom);

                _rightOptionView = FindViewById<RadioButton>(Resource.Id.rightOption);
                TextViewCompat.SetTextAppearance(_rightOptionView, textAppearance);

                // Brings the radio buttons in line with the switch's starting state from the
                // layout.
                UpdateOptionsChecked();
            }
        }

        public string LeftOptionText
        {
            get => _leftOptionView.Text;
            set => _leftOptionView.Text = value;
        }

        public string RightOptionText
        {
            get => _rightOptionView.Text;
            set => _rightOptionView.Text = value;
        }

        /// <summary>
        /// The setter always re-syncs the options. When the value changes while the view is
        /// attached, SwitchCheckedChange re-syncs again and raises the change event.
        /// </summary>
        public bool IsHighlightingRightOption
        {
            get => _switch.Checked;
            set
            {
                _switch.Checked = value;
                UpdateOptionsChecked();
            }
        }

        /// <summary>
        /// The getter reads the switch rather than the base view. The setter changes only the three
        /// children and leaves this layout's own enabled state untouched.
        /// </summary>
        public override bool Enabled
        {
            get => _switch.Enabled;
            set
            {
                _switch.Enabled = value;
                _leftOptionView.Enabled = value;
                _rightOptionView.Enabled = value;
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _leftOptionView.Click += OnOptionClicked;
            _switch.CheckedChange += SwitchCheckedChange;
            _rightOptionView.Click += OnOptionClicked;
        }

        protected override void OnDetachedFromWindow()
        {
            _leftOptionView.Click -= OnOptionClicked;
            _switch.CheckedChange -= SwitchCheckedChange;
            _rightOptionView.Click -= OnOptionClicked;

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// A left click sets false and a right click sets true. Clicking the option that is already
        /// highlighted leaves the switch unchanged, so no change event is raised.
        /// </summary>
        private void OnOptionClicked(object sender, EventArgs e)
        {
            IsHighlightingRightOption = sender == _rightOptionView;
        }

        private void SwitchCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            UpdateOptionsChecked();
            IsHighlightingRightOptionChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler IsHighlightingRightOptionChanged;

        private void UpdateOptionsChecked()
        {
            // Afterwards exactly one option is checked, matching the switch.
            _leftOptionView.Checked = !_switch.Checked;
            _rightOptionView.Checked = _switch.Checked;
        }
    }
}
