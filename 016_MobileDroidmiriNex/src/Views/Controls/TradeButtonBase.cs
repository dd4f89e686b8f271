/*
 * A FrameLayout base that holds a trade button's state (side, trend, quote, price visibility and
 * enabled flag) and tells subclasses of each change through virtual hooks that run after the new
 * value is stored. Three custom XML attributes are read once at construction. Enabled,
 * TrendDirection and TradeSide call their hook on every set, even with an unchanged value, while
 * HasPrice and Quote call theirs only on a real change.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Common.Domain;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class TradeButtonBase : FrameLayout
    {
        private bool _hasPrice;

        private Quote? _quote;

        private TradeSide _tradeSide;

        private TrendDirection _trendDirection;

        protected TradeButtonBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Values are read by position, so the indices follow the order of the attribute id
            // array.
            using (var typedArray = context.ObtainUnsortedStyledAttributes(
                attrs,
                new[] { Resource.Attribute.btn_trade_show_price, Resource.Attribute.has_trend_direction_indicator, Resource.Attribute.trend_direction_indicator_gravity}))
            {
                // Defaults are price shown, no trend indicator and gravity 0. The field is set
                // directly, so OnHasPriceChanged does not run from the base constructor.
                _hasPrice = typedArray.GetBoolean(0, true);
                HasTrendDirectionIndicator = typedArray.GetBoolean(1, false);
                TrendDirectionIndicatorGravity = typedArray.GetInt(2, 0);
            }
        }

        protected int TrendDirectionIndicatorGravity { get; }

        protected bool HasTrendDirectionIndicator { get; }

        public override bool Enabled
        {
            get => base.Enabled;

            set
            {
                base.Enabled = value;
                // The hook runs on every set, including one that repeats the current value.
                OnEnabledChanged();
            }
        }

        public TrendDirection TrendDirection
        {
            get => _trendDirection;

            set
            {
                // No equality check, so setting the same trend still triggers the subclass's
                // redraw.
                _trendDirection = value;
                OnTrendDirectionChanged(value);
            }
        }

        public TradeSide TradeSide
        {
            get => _tradeSide;

            set
            {
                _tradeSide = value;
                OnTradeSideChanged();
            }
        }
        public bool HasPrice
        {
            get => _hasPrice;

            set
            {
                // Repeating the current value skips the hook.
                if (HasPrice.Equals(value))
                {
                    return;
                }

                _hasPrice = value;
                OnHasPriceChanged();
            }
        }

        public Quote? Quote
        {
            get => _quote;

            set
            {
                // Nullable equality treats two nulls as equal, so clearing an already empty quote
                // does nothing.
                if (Quote.Equals(value))
                {
                    return;
                }

                _quote = value;
                OnQuoteChanged();
            }
        }

        protected virtual void OnEnabledChanged()
        {
        }

        protected virtual void OnTrendDirectionChanged(TrendDirection value)
        {
        }

        protected virtual void OnQuoteChanged()
        {
        }

        protected virtual void OnHasPriceChanged()
        {
        }

        protected virtual void OnTradeSideChanged()
        {
        }
    }
}
