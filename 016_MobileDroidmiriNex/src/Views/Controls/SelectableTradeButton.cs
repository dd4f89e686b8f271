/*
 * A trade button that stays selected once clicked while enabled, for choosing a side instead of
 * trading at once. It never draws a disabled look. Its theme follows the trade side, not the
 * trend. The frame shows a full border when selected and a semi-transparent one otherwise.
 * IsSelectedChanged is raised only when the value actually changes.
 */
using Android.Content;
using Android.Util;
using System;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class SelectableTradeButton : TradeButton
    {
        private bool _isSelected;

        protected SelectableTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _isSelected = false;
        }

        /// <summary>
        /// Returning false makes the base theme logic treat the button as enabled at all times.
        /// </summary>
        protected override bool SupportDisabledState => false;

        public event EventHandler IsSelectedChanged;

        public bool IsSelected
        {
            get => _isSelected;

            set
            {
                // Setting the current value again does nothing, so no redraw or event occurs.
                if (IsSelected.Equals(value))
                {
                    return;
                }

                _isSelected = value;
                OnIsSelectedChanged();
                IsSelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnIsSelectedChanged() => UpdateInternalButton();

        protected override void UpdateInternalButton()
        {
            InternalButton.SetBackgroundResource(Android.Resource.Color.Transparent);
            // The theme comes from the trade side with the enabled flag fixed at true, unlike the
            // trend-based theme in the base class.
            SetTextViewsTheme(TradeSideToThemeConverter.Convert(TradeSide, true));

            ColoredFrame.SetBackgroundResource(IsSelected ? TradeSideToBorderDrawableConverter.Convert(TradeSide, true) : TradeSideToSemiTransparentBorderDrawableConverter.Convert(TradeSide));
        }

        /// <summary>
        /// Replaces the base forwarding to PerformClick: a click only selects the button, and
        /// clicking cannot clear the selection.
        /// </summary>
        protected override void OnClick(object sender, EventArgs e)
        {
            if (Enabled)
            {
                IsSelected = true;
            }
        }
    }
}
