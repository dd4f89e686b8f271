/*
 * A trade button that shows the trade side and the current spot price, and colors itself from the
 * side, the tap mode and the enabled state. The layout is inflated into the frame in the
 * constructor, and the child views are looked up on each access. Setting TradeSide, TapTradeMode
 * or Enabled, or attaching to a window, recomputes the background and the text color of both
 * labels. Quote only rewrites the price text.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;
using Common.Domain;
using Common.Domain.Symbols.Quotes;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using LinearLayout = Android.Widget.LinearLayout;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection
{
    [Register("ctrader." + nameof(TradeButtonWithoutTrendDirection))]
    public class TradeButtonWithoutTrendDirection : FrameLayout
    {
        private const int LayoutResource = Resource.Layout.trade_button_without_trend_direction;

        private Quote? _quote;
        private TapTradeMode _tapTradeMode;
        private TradeSide _tradeSide;

        public TradeButtonWithoutTrendDirection(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(LayoutResource, this, true);
        }

        private LinearLayout LinearLayout => FindViewById<LinearLayout>(Resource.Id.two_lines_trade_button_root);
        private TextView CurrentSpotPriceTextView => FindViewById<TextView>(Resource.Id.current_spot_price_text_view);
        private TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.trade_side_text_view);

        public TradeSide TradeSide
        {
            get => _tradeSide;
            [UsedImplicitly]
            set
            {
                _tradeSide = value;

                // Reads back through the property; any value other than Buy shows the Sell text.
                TradeSideTextView.Text = TradeSide == TradeSide.Buy
                        ? MobileStrings.Buy
                        : MobileStrings.Sell;

                UpdateColors();
            }
        }

        public Quote? Quote
        {
            get => _quote;
            [UsedImplicitly]
            set
            {
                // Nullable equality, so an unchanged quote, including null to null, skips the
                // reformat.
                if (Quote.Equals(value))
                {
                    return;
                }

                _quote = value;

                // The Spannable buffer type lets the formatted text carry spans.
                CurrentSpotPriceTextView.SetText(QuoteToFormattedStringConverter.Instance.Convert(Quote), TextView.BufferType.Spannable);
            }
        }

        public TapTradeMode TapTradeMode
        {
            get => _tapTradeMode;
            [UsedImplicitly]
            set
            {
                // Unlike TradeSide, an unchanged mode skips the recolor.
                if (_tapTradeMode == value)
                {
                    return;
                }

                _tapTradeMode = value;
                UpdateColors();
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                UpdateColors();
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Recoloring here makes the drawables match properties that were set before the view
            // was attached.
            UpdateColors();
        }

        private void UpdateColors()
        {
            LinearLayout.SetBackgroundResource(GetBackgroundResource());

            Color textColor = ColorExtensions.ColorFromResourceId(GetTextColorResource());

            TradeSideTextView.SetTextColor(textColor);
            CurrentSpotPriceTextView.SetTextColor(textColor);
        }

        private int GetTextColorResource()
        {
            // In tap-to-change mode the text is white on a filled background. In other modes the
            // text takes the side's color on a bordered background.
            if (TapTradeMode == TapTradeMode.TapToChangeTradeParameters)
            {
                return Resource.Color.white;
            }

            return TradeSideToColorResourceIdConverter.Convert(TradeSide, Enabled);
        }

        private int GetBackgroundResource()
        {
            // Both drawable converters also get Enabled, so the enabled state selects the drawable
            // together with the side.
            if (TapTradeMode != TapTradeMode.TapToChangeTradeParameters)
            {
                return TradeSideToBorderDrawableConverter.Convert(TradeSide, Enabled);
            }

            return TradeSideToFilledDrawableConverter.Convert(TradeSide, Enabled);
        }
    }
}
