/*
 * A standard trade button whose layout holds an internal button, a side label, a spot price, a
 * trend indicator text and a coloured frame. The theme and frame are derived from the trend
 * direction and, when SupportDisabledState allows, the enabled state. They are recomputed on
 * enabled change, trend change and window attach. The constructor uses attribute values read by
 * the base class to show and place the trend indicator. Clicks on the internal button are
 * forwarded as clicks of the whole control.
 */
using Android.Util;
using Android.Content;
using Android.Views;
using Android.Widget;
using Common.Domain.Symbols.Trend;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using System;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class TradeButton : TradeButtonBase
    {
        protected TextView TrendDirectionTextView => FindViewById<TextView>(Resource.Id.button_symbol_trend);

        protected TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.control_symbol_standard_trade_button_trade_side_text_view);

        protected Button InternalButton => FindViewById<Button>(Resource.Id.control_symbol_standard_trade_button_internal_trade_button);

        protected TextView CurrentSpotPriceTextView => FindViewById<TextView>(Resource.Id.control_symbol_standard_trade_button_spot_price_text_view);

        protected View ColoredFrame => FindViewById(Resource.Id.control_symbol_standard_trade_button_colored_frame);

        private const int LayoutResource = Resource.Layout.control_standard_trade_button;

        public TradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(LayoutResource, this, true);

            // Gravity 0, the attribute default, places the indicator top-right; any other value
            // places it top-left.
            TrendDirectionTextView.Visibility = HasTrendDirectionIndicator
                ? ViewStates.Visible
                : ViewStates.Gone;

            ((FrameLayout.LayoutParams)TrendDirectionTextView.LayoutParameters).Gravity =
                (TrendDirectionIndicatorGravity == 0 ? GravityFlags.Right : GravityFlags.Left) | GravityFlags.Top;

            UpdateSpotPriceTextViewVisibility();
        }

        /// <summary>
        /// Subclasses return false to keep the enabled colours even while disabled.
        /// </summary>
        protected virtual bool SupportDisabledState => true;

        protected override void OnEnabledChanged()
        {
            InternalButton.Enabled = Enabled;
            UpdateInternalButton();
        }

        protected override void OnTrendDirectionChanged(TrendDirection value)
        {
            UpdateInternalButton();
            TrendDirectionTextView.Text = TrendDirectionToSymbolConverter.Instance.Convert(TrendDirection);
        }

        protected virtual void UpdateInternalButton()
        {
            InternalButton.SetBackgroundResource(Android.Resource.Color.Transparent);

            // With SupportDisabledState false, isEnabled stays true even when Enabled is false.
            var isEnabled = !SupportDisabledState || Enabled;
            SetTextViewsTheme(TrendDirectionToThemeConverter.Convert(TrendDirection, isEnabled));

            ColoredFrame.SetBackgroundResource(TrendDirectionToBorderDrawableConverter.Convert(TrendDirection, isEnabled));
        }

        /// <summary>
        /// Applies one text appearance to all three text views so they always share a theme.
        /// </summary>
        protected void SetTextViewsTheme(int resId)
        {
            TrendDirectionTextView.SetTextAppearanceCompat(Context, resId);
            CurrentSpotPriceTextView.SetTextAppearanceCompat(Context, resId);
            TradeSideTextView.SetTextAppearanceCompat(Context, resId);
        }

        protected override void OnHasPriceChanged() => UpdateSpotPriceTextViewVisibility();

        private void UpdateSpotPriceTextViewVisibility() => CurrentSpotPriceTextView.Visibility = HasPrice
            ? ViewStates.Visible
            : ViewStates.Gone;

        protected override void OnQuoteChanged()
        {
            // The formatted quote is set as a Spannable buffer.
            CurrentSpotPriceTextView.SetText(QuoteToFormattedStringConverter.Instance.Convert(Quote), TextView.BufferType.Spannable);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The theme is refreshed on attach, because the constructor sets none.
            UpdateInternalButton();
            // Removed again in OnDetachedFromWindow.
            InternalButton.Click += OnClick;
        }

        /// <summary>
        /// Virtual so subclasses can replace the forwarding, as the selectable button does.
        /// </summary>
        protected virtual void OnClick(object sender, EventArgs e) => PerformClick();

        protected override void OnDetachedFromWindow()
        {
            InternalButton.Click -= OnClick;
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Only Buy gives the Buy label; any other side gets Sell.
        /// </summary>
        protected override void OnTradeSideChanged() =>
            TradeSideTextView.Text = TradeSide == Common.Domain.TradeSide.Buy
                                         ? Mobile.LocalizedStrings.MobileStrings.Buy
                                         : Mobile.LocalizedStrings.MobileStrings.Sell;
    }
}
