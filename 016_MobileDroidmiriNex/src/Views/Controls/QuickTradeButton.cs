/*
 * A compound trade button that inflates a layout holding an inner button, a side label, a price
 * and a trend arrow, and paints the inner button with a custom path-shaped background. The
 * backgrounds need the inner button's size, so the first layout change of that button builds one
 * outline and four layered drawables. After that, enabled and trend changes only choose among
 * those drawables. Property changes made in the base class arrive through the On...Changed
 * overrides, which update visibility, text, colours and the mirrored placement of controls for the
 * buy or sell side. Clicks on the inner button are forwarded as clicks of the whole control
 * between window attach and detach.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using System;
using ChatConstraintLayout = AndroidX.ConstraintLayout.Widget.ConstraintLayout;
using AndroidX.Core.Content;
using Core.Framework.Extension.Exceptions;
using Common.Domain.Symbols.Trend;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using static Android.Graphics.Paint;
using static Android.Views.View;
using Common.Domain.Application.Configuration;
using Common.Domain;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Subclasses supply StaticColor, a colour resource id used for the background when market
    /// sentiments are shown.
    /// </summary>
    public abstract class QuickTradeButton : TradeButtonBase
    {
        private const int LayoutResource = Resource.Layout.control_quick_trade_button;

        /// <summary>
        /// Half of the fully opaque 255 used for the enabled backgrounds, so the disabled shape is
        /// drawn at half alpha.
        /// </summary>
        private const int DisabledShapeDrawableAlpha = 128;

        private const int EnabledShapeDrawableAlpha = 255;

        private LayerDrawable _backgroundDisabled;

        /// <summary>
        /// Set at the end of InitializeBackground and never cleared, so the path and drawables are
        /// built only on the first layout change of the inner button.
        /// </summary>
        private bool _backgroundInitialized;

        private LayerDrawable _backgroundStatic;

        private LayerDrawable _backgroundTrendDown;

        private LayerDrawable _backgroundTrendUp;

        /// <summary>
        /// One outline shared by every background shape, built from the inner button's size at the
        /// moment of initialization.
        /// </summary>
        private Path _path;

        /// <summary>
        /// Horizontal biases for the trend arrow: 0.23 places it near the left edge and 0.77 near
        /// the right edge.
        /// </summary>
        private const float ImageLeftBias = 0.23f;

        private const float ImageRightBias = 0.77f;

        /// <summary>
        /// Stays null until IsRightToLeftLanguage first resolves the layout direction, then caches
        /// that result.
        /// </summary>
        private bool? _isRightToLeftLanguage;

        protected QuickTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).NotNull().Inflate(LayoutResource, this, true);

            // Width and Height are zero before the first layout, so background creation waits for
            // this event instead of running in the constructor.
            TradeButton.LayoutChange += TradeButtonOnLayoutChange;
        }

        protected abstract int StaticColor { get; }

        private void AdjustControlsPosition()
        {
            // The buy and sell layouts mirror each other, so one flag drives the label
            // constraints, the arrow bias and the price alignment.
            var isBuyButton = TradeSide == TradeSide.Buy;
            AdjustTradeSideConstraintLayoutParameters(isBuyButton);
            AdjustTrendDirectionImageConstraintLayoutParameters(isBuyButton);
            PriceTextView.Gravity = isBuyButton ? GravityFlags.Left : GravityFlags.Right;
        }

        /// <summary>
        /// In a left-to-right layout a buy button gets bias 0.77 (arrow on the right) and a sell
        /// button 0.23; a right-to-left layout swaps the two.
        /// </summary>
        private void AdjustTrendDirectionImageConstraintLayoutParameters(bool isBuyButton)
        {
            ((ChatConstraintLayout.LayoutParams)TrendDirectionImageView.LayoutParameters).NotNull().HorizontalBias = IsRightToLeftLanguage
                ? isBuyButton ? ImageLeftBias : ImageRightBias
                : isBuyButton ? ImageRightBias : ImageLeftBias;
            TradeSideTextView.RequestLayout();
        }

        /// <summary>
        /// The assignment inside the coalescing expression stores the resolved value, so the
        /// service is looked up only while the cache is still null.
        /// </summary>
        private bool IsRightToLeftLanguage => _isRightToLeftLanguage
            ?? (_isRightToLeftLanguage = Mobile.Domain.Application.RootResolver.Instance
                .Resolve<IDroidCachedCultureUIThreadService>().IsRightToLeftLayout)
            ?? false;

        private void AdjustTradeSideConstraintLayoutParameters(bool isBuyButton)
        {
            var textViewLayoutParameters = (ChatConstraintLayout.LayoutParams)TradeSideTextView.LayoutParameters;
            // For buy, the label's left edge is tied to the inner button's right edge and its
            // right edge to the parent; for sell, the label's right edge is tied to the inner
            // button's left edge and its left edge to the parent.
            if (isBuyButton)
            {
                textViewLayoutParameters.NotNull<ChatConstraintLayout.LayoutParams>().LeftToRight = Resource.Id.layout_symbol_trend_button_trade_button;
                textViewLayoutParameters.RightToRight = ConstraintLayout.LayoutParams.ParentId;
            }
            else
            {
                textViewLayoutParameters.NotNull<ChatConstraintLayout.LayoutParams>().RightToLeft = Resource.Id.layout_symbol_trend_button_trade_button;
                textViewLayoutParameters.LeftToLeft = ConstraintLayout.LayoutParams.ParentId;
            }

            TradeSideTextView.RequestLayout();
        }

        /// <summary>
        /// Layout changes fire on every relayout, so the flag limits the work to the first call,
        /// when the inner button finally has a size.
        /// </summary>
        private void TradeButtonOnLayoutChange(object sender, LayoutChangeEventArgs layoutChangeEventArgs)
        {
            if (_backgroundInitialized)
            {
                return;
            }

            InitializeBackground();

            UpdateBackground();
        }

        private void InitializeBackground()
        {
            // A buy button is flipped horizontally with ScaleX -1, so the same outline is drawn
            // mirrored for the two sides.
            if (TradeSide == TradeSide.Buy)
            {
                TradeButton.ScaleX = -1f;
            }
            InitializePath();

            _backgroundTrendUp = CreateBackgroundDrawable(Resource.Color.trendUp, EnabledShapeDrawableAlpha);
            _backgroundTrendDown = CreateBackgroundDrawable(Resource.Color.trendDown, EnabledShapeDrawableAlpha);

            _backgroundDisabled = CreateBackgroundDrawable(Resource.Color.background_picker_gray, DisabledShapeDrawableAlpha);
            // StaticColor is passed as a resource id, like the other colours, and is resolved
            // through ContextCompat.GetColor.
            _backgroundStatic = CreateBackgroundDrawable(StaticColor, EnabledShapeDrawableAlpha);

            _backgroundInitialized = true;
        }

        private void UpdateBackground()
        {
            // A disabled button always gets the grey half-alpha background, whatever the trend or
            // configuration.
            TradeButton.Background = Enabled
                                         ? GetButtonPositiveOrNegativeColor()
                                         : _backgroundDisabled;
        }

        private LayerDrawable GetButtonPositiveOrNegativeColor()
        {
            // With market sentiments shown, the fixed subclass colour replaces trend colouring.
            // Otherwise only Down selects the trend-down drawable, so Up and NoTrend both use
            // trend-up.
            if (((IBuildConfiguration)MobileBuildConfiguration.Instance).ShowMarketSentiments)
            {
                return _backgroundStatic;
            }

            return TrendDirection != Common.Domain.Symbols.Trend.TrendDirection.Down ?
                _backgroundTrendUp :
                _backgroundTrendDown;
        }

        private LayerDrawable CreateBackgroundDrawable(int paintColorResourceId, int alpha)
        {
            var shapeDrawable = CreateBackgroundShapeDrawable(paintColorResourceId, alpha);

            return CreateLayerDrawable(shapeDrawable);
        }

        private ShapeDrawable CreateBackgroundShapeDrawable(int paintColorResourceId, int alpha)
        {
            // The button's width and height become the PathShape's standard size, which matches
            // the path coordinates, so the outline scales to whatever bounds the drawable is
            // given.
            var width = TradeButton.Width;

            var height = TradeButton.Height;

            var cornerRadius = Resources.GetDimension(Resource.Dimension.rect_corner_big);

            var shapeDrawable = new ShapeDrawable(new PathShape(_path, width, height));
            shapeDrawable.Alpha = alpha;
            // CornerPathEffect rounds every corner of the outline by the rect_corner_big
            // dimension.
            shapeDrawable.Paint.SetPathEffect(new CornerPathEffect(cornerRadius));

            int colorArgb = ContextCompat.GetColor(Application.Context, paintColorResourceId);
            shapeDrawable.Paint.Color = new Color(colorArgb);
            shapeDrawable.Paint.SetStyle(Style.Fill);
            return shapeDrawable;
        }

        private static LayerDrawable CreateLayerDrawable(ShapeDrawable shapeDrawable)
        {
            LayerDrawable layerDrawable;

            // From KitKat on, the layers come from the trade_button_background resource, cast as
            // an InsetDrawable wrapping a LayerDrawable with a layer of id shape. Mutate gives
            // this copy its own state before the shape layer is replaced, so the swap is not
            // shared through the resource's cached state. Older versions wrap only the shape.
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Kitkat)
            {
                layerDrawable = (LayerDrawable)((InsetDrawable)ContextCompat.GetDrawable(Application.Context, Resource.Drawable.trade_button_background)
                    .Mutate()).Drawable;
                layerDrawable.NotNull().SetDrawableByLayerId(Resource.Id.shape, shapeDrawable);
            }
            else
            {
                layerDrawable = new LayerDrawable(new Drawable[] { shapeDrawable });
            }

            return layerDrawable;
        }

        private void InitializePath()
        {
            // Example with width 200 and height 80: points (0,0), (100,0), (100,40), (200,40),
            // (200,80), (0,80), an L shape missing its top-right quarter. Width is an int, so
            // halves round down, e.g. width 201 gives 100.
            var width = TradeButton.Width;
            var height = TradeButton.Height;
            _path = new Path();
            _path.MoveTo(0, 0);
            var halfWidth = width / 2;
            var halfHeight = height / 2;
            _path.LineTo(halfWidth, 0);
            _path.LineTo(halfWidth, halfHeight);
            _path.LineTo(width, halfHeight);
            _path.LineTo(width, height);
            _path.LineTo(0, height);
            _path.Close();
        }

        protected override void OnEnabledChanged()
        {
            base.OnEnabledChanged();

            // The enabled state is copied to every child view, then the background is repainted
            // because its choice depends on Enabled.
            TradeButton.Enabled = PriceTextView.Enabled =
                TradeSideTextView.Enabled = TrendDirectionImageView.Enabled = Enabled;
            UpdateBackground();
        }

        protected override void OnTrendDirectionChanged(TrendDirection value)
        {
            base.OnTrendDirectionChanged(value);
            UpdateBackground();
            UpdateTrendDirectionImageView();
        }

        private void UpdateTrendDirectionImageView()
        {
            // NoTrend hides the arrow. Up shows the up chevron, and every other value shows the
            // down chevron.
            TrendDirectionImageView.Visibility = TrendDirection != TrendDirection.NoTrend
                ? ViewStates.Visible
                : ViewStates.Gone;

            TrendDirectionImageView.SetImageResource(TrendDirection == TrendDirection.Up ? Resource.Drawable.arrow_chevron_up : Resource.Drawable.arrow_chevron_down);
        }

        protected override void OnHasPriceChanged()
        {
            base.OnHasPriceChanged();

            PriceTextView.Visibility = HasPrice
                                            ? ViewStates.Visible
                                            : ViewStates.Gone;
        }

        protected override void OnQuoteChanged()
        {
            base.OnQuoteChanged();
            // The quote, which may be null, is formatted by the quick-trade converter into styled
            // text.
            PriceTextView.TextFormatted = QuickTradeModeQuoteToFormattedStringConverter.Instance.Convert(Quote);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Subscribed on attach and unsubscribed in OnDetachedFromWindow, so handlers do not
            // pile up across attach cycles.
            TradeButton.Click += OnTradeButtonClick;
        }

        private void OnTradeButtonClick(object sender, EventArgs eventArgs) => PerformClick();

        protected override void OnTradeSideChanged()
        {
            base.OnTradeSideChanged();

            AdjustControlsPosition();

            var title = TradeSide == TradeSide.Buy
                            ? Mobile.LocalizedStrings.MobileStrings.Buy
                            : Mobile.LocalizedStrings.MobileStrings.Sell;

            // Padding the label keeps the Buy and Sell titles close in length, so both buttons
            // render their text at the same scale.
            TradeSideTextView.Text = MakeTextLengthEqualToMaximumTitleTextLengthForTitlesScaleSync(title);
        }

        /// <summary>
        /// Pads the shorter title with figure spaces (U+2007), alternating between end and start.
        /// An odd difference is first reduced by one so the padding splits evenly. For titles of 3
        /// and 6 letters, the difference of 3 becomes 2: i=0 appends a space and i=1 prepends one,
        /// giving length 5. For 3 and 4 letters, the difference of 1 becomes 0 and nothing is
        /// added.
        /// </summary>
        private static string MakeTextLengthEqualToMaximumTitleTextLengthForTitlesScaleSync(string titleText)
        {
            var maximumTextLength = Math.Max(Mobile.LocalizedStrings.MobileStrings.Buy.Length, Mobile.LocalizedStrings.MobileStrings.Sell.Length);
            var numberOfLettersToEqualWithMaximumTitleLength = maximumTextLength - titleText.Length;
            if (numberOfLettersToEqualWithMaximumTitleLength % 2 != 0)
            {
                numberOfLettersToEqualWithMaximumTitleLength -= 1;
            }

            for (var i = 0; i < numberOfLettersToEqualWithMaximumTitleLength; ++i)
            {
                if (i % 2 == 0)
                {
                    titleText += "\u2007";
                }
                else
                {
                    titleText = "\u2007" + titleText;
                }
            }

            return titleText;
        }

        protected override void OnDetachedFromWindow()
        {
            TradeButton.Click -= OnTradeButtonClick;
            // The path is created only by InitializePath, so it may still be null here.
            _path?.Dispose();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Each child-view property runs FindViewById on every access instead of caching the view.
        /// </summary>
        private Button TradeButton => FindViewById<Button>(Resource.Id.control_symbol_quick_trade_button_trade_button);

        private ImageView TrendDirectionImageView => FindViewById<ImageView>(Resource.Id.control_symbol_quick_trade_button_trend_direction_image_view);

        private TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.control_symbol_quick_trade_button_trade_side_text_view);

        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.control_symbol_quick_trade_button_price_text_view);
    }
}
