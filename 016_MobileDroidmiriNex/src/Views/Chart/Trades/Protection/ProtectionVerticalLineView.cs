/*
 * Draws one vertical line in the protection colour between the entry price and the protection
 * price. It uses the panel's Y transformation to map both prices to pixels. Every setter
 * invalidates only when its value changes, except PanelContext, which also swaps the
 * transformation listener. The view redraws when the transformation changes.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using MvvmCross.Binding.Attributes;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class ProtectionVerticalLineView : ViewWithMemoryTracking, IPriceTransformationChangedListener
    {
        public ProtectionVerticalLineView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        #region Properties

        private double _entryPrice;

        public double EntryPrice
        {
            set
            {
                if (_entryPrice == value)
                {
                    return;
                }

                _entryPrice = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Null means there is no protection, and OnDraw then draws nothing.
        /// </summary>
        private double? _protectionPrice;

        public double? ProtectionPrice
        {
            set
            {
                // Lifted nullable comparison: null equals null, and null never equals a number, so
                // clearing or setting the price triggers a redraw.
                if (_protectionPrice == value)
                {
                    return;
                }

                _protectionPrice = value;
                Invalidate();
            }
        }

        private Color _protectionColor;

        public Color ProtectionColor
        {
            set
            {
                if (_protectionColor == value)
                {
                    return;
                }

                _protectionColor = value;
                Invalidate();
            }
        }

        private IPanelContext _panelContext;

        [MvxSetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            set
            {
                // The listener is removed from the old context before the new one is attached, so
                // only one context notifies this view; null only detaches.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                Invalidate();
            }
        }

        #endregion

        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            using (SystemTrace.Measure())
            {
                if (!_protectionPrice.HasValue)
                {
                    return;
                }

                var yTransformation = _panelContext?.YTransformation;

                if (yTransformation == null)
                {
                    return;
                }

                // Both prices go through the same transformation, so the line always joins the two
                // price levels whatever its direction.
                var protectionY = (float) yTransformation.GetPixelByPrice(_protectionPrice.Value);
                var parentEntryPriceY = (float) yTransformation.GetPixelByPrice(_entryPrice);
                Paint strokePaint = PaintCache.Instance.GetImmutableStrokePaint(_protectionColor);
                // Read on every draw. It is the same dimension FakeProtectionDetailsView uses for
                // its line, and it falls back to 0 when Resources is null.
                float cLeft = Resources?.GetDimension(mobileResource.dimen.chart_trade_vertical_line_content_offset) ?? 0;

                // The null-conditional call skips drawing when no canvas is supplied.
                canvas?.DrawLine(cLeft, parentEntryPriceY, cLeft, protectionY, strokePaint);
            }
        }
    }
}
