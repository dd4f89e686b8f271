/*
 * Draws a draggable-looking protection marker on a chart panel. It places a vertical line from the
 * entry price down or up by a fixed distance, then a rounded box holding a tinted grip bitmap and
 * the title. Bound setters store state and invalidate. OnDraw asks CanDraw to turn the entry price
 * into a pixel through the panel's YTransformation and to offset it by DirectionCoefficient. While
 * drawing it writes DirtyPrice and Bounds, which raise DirtyPriceChanged and BoundsChanged, so
 * listeners hear of changes only after a successful draw. ApplyStyles runs on attach and fills the
 * dimensions and text paint key that OnDraw relies on.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Attributes;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.MvcAbstractions;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;
using Mobile.ViewModels.Services.Performance;
using Mobile.Views.Canvas;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    [Register("mirinex.FakeProtectionDetailsView")]
    public class FakeProtectionDetailsView : ViewWithMemoryTracking, IPriceTransformationChangedListener, IViewWithBounds
    {
        #region Variables

        /// <summary>
        /// Loaded once in the constructor; its width sets where the title starts and its height
        /// sets the box height.
        /// </summary>
        private readonly Bitmap _gripBitmap;
        /// <summary>
        /// Handed to GetTextBounds as its measurement cache and kept for the view's lifetime.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _boundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        private Color _backgroundColor;
        private float _bigMargin;
        private Bounds _bounds;
        private float _cornerRadius;
        /// <summary>
        /// Multiplies the fixed trade-to-protection distance in CanDraw; its sign picks the side of
        /// the entry line, and 0 puts the marker on the entry line itself.
        /// </summary>
        private int _directionCoefficient;
        /// <summary>
        /// Not set from outside: derived in CanDraw from the marker's pixel position.
        /// </summary>
        private double _dirtyPrice;
        private double _entryPrice;
        private float _gripVerticalPadding;
        private IPanelContext _panelContext;
        private Color _protectionColor;
        private float _standardMargin;
        private PaintKey _textPaintKey;
        private string _title;
        private float _verticalLineLeftOffset;

        #endregion

        public FakeProtectionDetailsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            _gripBitmap = BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.protection_grip);
        }

        #region Properties

        [MvxSetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            set
            {
                // Detaching from the old context before attaching to the new one keeps exactly one
                // source of transformation callbacks; a null value only detaches.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                Invalidate();
            }
        }

        public string Title
        {
            set
            {
                if (_title == value)
                {
                    return;
                }

                _title = value;
                Invalidate();
            }
        }

        public int DirectionCoefficient
        {
            set
            {
                if (_directionCoefficient == value)
                {
                    return;
                }

                _directionCoefficient = value;
                Invalidate();
            }
        }

        public double DirtyPrice
        {
            get => _dirtyPrice;
            // Only CanDraw sets this, and the event fires only when the value actually changes.
            private set
            {
                if (_dirtyPrice == value)
                {
                    return;
                }

                _dirtyPrice = value;
                DirtyPriceChanged.Raise();
            }
        }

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

        public Color BackgroundColor
        {
            set
            {
                _backgroundColor = value;
                Invalidate();
            }
        }

        #endregion

        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        #region Bounds

        public Bounds Bounds
        {
            get => _bounds;
            // There is no equality check, so every successful draw raises BoundsChanged.
            private set
            {
                _bounds = value;
                BoundsChanged.Raise();
            }
        }

        public event Action BoundsChanged;

        #endregion

        protected override void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);

            // Redraw on becoming visible so the marker and the DirtyPrice computed in CanDraw
            // catch up.
            if (visibility == ViewStates.Visible)
            {
                Invalidate();
            }
        }

        protected override void OnAttachedToWindow()
        {
            // Runs before base attach; until then the margins are 0 and the text paint key is
            // unset. If Resources is null the dimensions stay 0, but the colour and paint key are
            // still set.
            ApplyStyles();
            base.OnAttachedToWindow();
        }

        private void ApplyStyles()
        {
            if (Resources != null)
            {
                _verticalLineLeftOffset = Resources.GetDimension(mobileResource.dimen.chart_trade_vertical_line_content_offset);
                _standardMargin = Resources.GetDimension(mobileResource.dimen.standard_margin);
                _cornerRadius = Resources.GetDimension(mobileResource.dimen.corners_radius);
                _bigMargin = Resources.GetDimension(mobileResource.dimen.big_margin);
                _gripVerticalPadding = Resources.GetDimension(mobileResource.dimen.protection_df_grip_vertical_padding);
            }

            _protectionColor = mobileResource.color.chart_trade_sl.ColorFromResourceId();
            _textPaintKey = PaintFactory.CreateForText(_protectionColor);
        }

        public event Action DirtyPriceChanged;

        /// <summary>
        /// A new Paint is built on each draw; the SrcIn filter recolours the grip bitmap's opaque
        /// pixels with the protection colour.
        /// </summary>
        private Paint CreateGripPaint()
        {
            Paint gripPaint = new Paint();

            if (PorterDuff.Mode.SrcIn != null)
            {
                PorterDuffColorFilter colorFilter = new PorterDuffColorFilter(_protectionColor, PorterDuff.Mode.SrcIn);
                gripPaint.SetColorFilter(colorFilter);
            }

            return gripPaint;
        }

        private Paint GetFillPaint()
        {
            return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
        }

        private Paint GetRectangleStrokePaint()
        {
            return PaintCache.Instance.GetImmutableStrokeRectanglePaint(_protectionColor);
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
            {
                return;
            }

            using (SystemTrace.Measure())
            {
                // Fails when there is no Y transformation or the marker pixel falls outside the
                // view's height.
                if (!CanDraw(out float yPixel, out float entryPriceInPixel))
                {
                    return;
                }

                // An empty title suppresses the whole drawing, including the vertical line, and
                // leaves Bounds unchanged.
                if (string.IsNullOrEmpty(_title))
                {
                    return;
                }

                Paint textPaint = PaintCache.Instance.GetImmutablePaint(in _textPaintKey);

                Rect textBounds = _textPaintKey.GetTextBounds(_title.ToUpper(), _boundsCache);

                // Example: standardMargin 16, bigMargin 24, grip 20×30, padding 6 gives gripX 40,
                // titleX 84 and detailsHeight 42. A text height of 14 gives verticalOffset 28.
                float gripX = _standardMargin + _bigMargin;
                float titleX = gripX + _gripBitmap.Width + _bigMargin;
                int textHeight = textBounds.Height();
                float detailsHeight = _gripVerticalPadding * 2 + _gripBitmap.Height;
                float verticalOffset = detailsHeight - textHeight;

                // Centres the box on yPixel. With yPixel 300 and height 42 the box spans 279 to
                // 321.
                float y = yPixel - detailsHeight * 0.5f;
                float bottomY = y + detailsHeight;
                float right = titleX + textBounds.Width() + _bigMargin;
                // Lifts the baseline by half the spare height so the text sits centred. In the
                // example this is 321 − 14 = 307.
                float textBasePointY = bottomY - verticalOffset * 0.5f;

                RectF2 rect = new RectF2(_bigMargin, y, right, bottomY);

                Paint fillPaint = GetFillPaint();
                Paint strokePaint = GetRectangleStrokePaint();
                Paint gripPaint = CreateGripPaint();

                // Drawn before the box so the filled box covers the line's end at the marker.
                canvas.DrawLine(_verticalLineLeftOffset, entryPriceInPixel, _verticalLineLeftOffset, yPixel, strokePaint);

                // The Canvas DrawRoundRect overload taking raw coordinates needs API 21; older
                // devices get square corners.
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
                {
                    canvas.DrawRoundRect(_bigMargin, y, right, bottomY, _cornerRadius, _cornerRadius, fillPaint);
                    canvas.DrawRoundRect(_bigMargin, y, right, bottomY, _cornerRadius, _cornerRadius, strokePaint);
                }
                else
                {
                    canvas.DrawRect(_bigMargin, y, right, bottomY, fillPaint);
                    canvas.DrawRect(_bigMargin, y, right, bottomY, strokePaint);
                }

                float gripPaddingTop = y + _gripVerticalPadding;

                canvas.DrawBitmap(_gripBitmap, gripX, gripPaddingTop, gripPaint);
                canvas.DrawText(_title ?? "", titleX, textBasePointY, textPaint);

                // Publishes only the box area, not the vertical line.
                Bounds = Bounds.CreateByCoordinateAndSize(rect.Left, rect.Top, rect.Width(), rect.Height());
            }
        }

        /// <summary>
        /// Converts the entry price to a pixel and shifts it by DirectionCoefficient times the
        /// default distance in pixels. For example, entry at pixel 500, coefficient 1 and an 80 px
        /// distance give yPixel 420. It returns false when the result is below 0 or above Height.
        /// On success it writes the price at that pixel into DirtyPrice.
        /// </summary>
        private bool CanDraw(out float yPixel, out float entryPriceInPixel)
        {
            yPixel = 0;
            entryPriceInPixel = 0;

            var transformation = _panelContext?.YTransformation;

            if (transformation == null)
            {
                return false;
            }

            var offset = (float)(_directionCoefficient * Mobile.ViewModels.Chart.ChartConstants.DefaultDistanceFromTradeToProtectionInDiu.ToPixels());

            entryPriceInPixel = (float)transformation.GetPixelByPrice(_entryPrice);
            yPixel = entryPriceInPixel - offset;

            if (yPixel < 0 || yPixel > Height)
            {
                return false;
            }

            DirtyPrice = transformation.GetPriceByPixel(yPixel);

            return true;
        }
    }
}
