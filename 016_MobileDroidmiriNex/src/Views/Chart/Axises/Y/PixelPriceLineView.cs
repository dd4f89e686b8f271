/*
 * Draws a horizontal price line across a chart panel, ending in a labelled box inside the price
 * axis strip on the right. The vertical position is not derived here: callers or subclasses set it
 * through SetPositionY, and OnPriceChanged is the hook a subclass uses to recompute it when Price
 * changes. OnDraw skips drawing when the position lies outside the view height or when the price,
 * label text or background colour is missing. Otherwise it paints the box fill, then the border,
 * then the connecting line from the start margin to the box, and finally the text. Dimensions come
 * from resources when the view is attached to a window.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Services.Performance;
using Mobile.Views.Canvas;
using MvvmCross.Binding.Attributes;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Views.Chart.Axises.Y
{
    [Register("ctrader.PixelPriceLineView")]
    public class PixelPriceLineView : ViewWithMemoryTracking
    {
        /// <summary>
        /// Holds measured maximum text bounds keyed by string and paint key, handed to
        /// GetMaxTextBounds for the label.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private Color? _backgroundColor;
        private float _cornerRadius;
        private Color? _fontColor;
        private float _labelVerticalPadding;
        /// <summary>
        /// Records whether the last known position was on screen. InvalidateIfNeeded compares
        /// against it, so moving off screen triggers one redraw that clears the line.
        /// </summary>
        private bool _lastIsYPixelVisible;
        private float _leftOffset;
        private LineParameters _lineParameters;
        private IPanelContext _panelContext;
        private double? _price;
        private float _startMargin;
        private string _title;
        private float _yAxisWidth;
        /// <summary>
        /// The line's Y position in view pixels, set only through SetPositionY.
        /// </summary>
        private float _yPixel;

        public PixelPriceLineView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public Color? BackgroundColor
        {
            get => _backgroundColor;
            [UsedImplicitly]
            set
            {
                if (_backgroundColor == value)
                {
                    return;
                }

                _backgroundColor = value;
                Invalidate();
            }
        }

        public Color? FontColor
        {
            get => _fontColor;
            [UsedImplicitly]
            set
            {
                if (_fontColor == value)
                {
                    return;
                }

                _fontColor = value;
                Invalidate();
            }
        }

        public double? Price
        {
            get => _price;
            set
            {
                if (_price == value)
                {
                    return;
                }

                _price = value;
                // The hook runs before Invalidate so a subclass can update the position first.
                OnPriceChanged();

                Invalidate();
            }
        }

        public string Title
        {
            private get => _title;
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

        public Color Color
        {
            get => _lineParameters.Color;
            [UsedImplicitly]
            set
            {
                if (_lineParameters.Color == value)
                {
                    return;
                }

                // Changes only the colour inside the line parameters; that colour also drives the
                // box border and, when FontColor is null, the text.
                _lineParameters.Color = value;
                Invalidate();
            }
        }

        [MvxSetToNullAfterBinding]
        public virtual IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                _panelContext = value;
                Invalidate();
            }
        }

        public LineParameters LineParameters
        {
            get => _lineParameters;
            set
            {
                if (_lineParameters.Equals(value))
                {
                    return;
                }

                _lineParameters = value;
                Invalidate();
            }
        }

        private string GetFormattedPriceOrTitle()
        {
            // A non-null Title replaces the price text entirely.
            if (Title != null)
            {
                return Title;
            }

            if (!_price.HasValue || PanelContext == null)
            {
                return null;
            }

            // Builds a fixed-point format from the panel's scale precision; precision 5 gives
            // "f5", which turns 1.2345678 into "1.23457".
            string format = "f" + PanelContext.ScalePrecisionValueSource.Value;
            return _price.Value.ToString(format);
        }

        protected virtual void OnPriceChanged()
        {
        }

        public void SetStartMargin(float margin)
        {
            _startMargin = margin;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _yAxisWidth = Resources?.GetDimension(Resource.Dimension.y_axis_panel_width) ?? 0;
            _leftOffset = Resources?.GetDimension(Resource.Dimension.y_axis_left_offset) ?? 0; 
            _labelVerticalPadding = Resources?.GetDimension(Resource.Dimension.price_label_vertical_padding) ?? 0;
            _cornerRadius = Resources?.GetDimension(Resource.Dimension.price_label_corner_radius) ?? 0;
        }

        private bool CanDraw(out float yPixel)
        {
            yPixel = _yPixel;

            // Positions above 0 or below Height are not drawn, which is why PriceLineView uses -1
            // to mean no position.
            if (yPixel < 0 || yPixel > Height)
            {
                return false;
            }

            return true;
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (!CanDraw(out var yPixel)) 
            {
                return;
            }

            string formattedPriceOrTitle = GetFormattedPriceOrTitle();
            // Label text, Price and BackgroundColor must all be set, so a title without a price
            // draws nothing.
            if (Price == null || formattedPriceOrTitle == null || BackgroundColor == null || canvas == null)
            {
                return;
            }

            using var _ = SystemTrace.Measure(() => "PriceLineView.OnDraw");

            // The text uses FontColor when it is set, otherwise the line colour.
            PaintKey textPaintKey = PaintFactory.CreateForText(FontColor ?? _lineParameters.Color);
            Paint textPaint = PaintCache.Instance.GetImmutablePaint(in textPaintKey);

            Paint strokeRectanglePaint = PaintCache.Instance.GetImmutableStrokeRectanglePaint(_lineParameters.Color);
            Paint fillRectanglePaint = PaintCache.Instance.GetImmutableFillPaint(BackgroundColor.Value);

            Rect maxTextBounds = textPaintKey.GetMaxTextBounds(formattedPriceOrTitle, _maxTextBoundsCache);
            var roundingRectangle = GetRoundingRectangle(yPixel, maxTextBounds);

            // The float overload of Canvas.drawRoundRect exists only from API 21, so earlier
            // versions fall back to a plain rectangle. The fill goes first so the border drawn
            // next stays visible.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                canvas.DrawRoundRect(roundingRectangle.left, roundingRectangle.top, roundingRectangle.right,
                    roundingRectangle.bottom, _cornerRadius, _cornerRadius, fillRectanglePaint);
            }
            else
            {
                canvas.DrawRect(roundingRectangle.left, roundingRectangle.top, roundingRectangle.right,
                    roundingRectangle.bottom, fillRectanglePaint);
            }

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                canvas.DrawRoundRect(roundingRectangle.left, roundingRectangle.top, roundingRectangle.right,
                    roundingRectangle.bottom, _cornerRadius, _cornerRadius, strokeRectanglePaint);
            }
            else
            {
                canvas.DrawRect(roundingRectangle.left, roundingRectangle.top, roundingRectangle.right,
                    roundingRectangle.bottom, strokeRectanglePaint);
            }

            if ((int) Build.VERSION.SdkInt > (int) BuildVersionCodes.O)
            {
                // The line runs from the start margin up to the box's left edge, so it never
                // crosses the label.
                canvas.DrawLine(_startMargin, yPixel, roundingRectangle.left, yPixel, _lineParameters.CreateLinePaint());
            }
            else
            {
                //old devices need less Paths allocation
                DrawLine(canvas, PixelCoordinates.Create(_startMargin, yPixel), PixelCoordinates.Create(roundingRectangle.left, yPixel));
            }

            DrawText(canvas, roundingRectangle.top, maxTextBounds, textPaint, formattedPriceOrTitle);

            _lastIsYPixelVisible = true;
        }

        private void DrawText(Canvas canvas, float top, Rect textBounds, Paint textPaint, string formattedPriceOrTitle)
        {
            // Text starts a full left offset past the start of the axis strip, while the box
            // starts at half that offset, leaving half an offset of padding on the left. The
            // baseline sits one padding plus the text height below the top of the box.
            float x = Width - _yAxisWidth + _leftOffset;
            float y = top + _labelVerticalPadding + textBounds.Height();

            canvas.DrawText(formattedPriceOrTitle, x, y, textPaint);
        }

        /// <returns>(left, top, right ,bottom) values of rounded rectangle</returns>
        private (float left, float top, float right, float bottom) GetRoundingRectangle(float yPixel, Rect textBounds)
        {
            // The box is vertically centred on yPixel: with yPixel 200, text height 20 and padding
            // 3, top is 187 and bottom is 213. Horizontally, Width 400, axis width 60 and left
            // offset 8 give left 344, a text start of 348 and a right edge of 356 plus the text
            // width, so the text gets 4 pixels on the left and 8 on the right.
            var left = Width - _yAxisWidth + _leftOffset / 2;
            var top = yPixel - textBounds.Height() / 2f - _labelVerticalPadding;
            var bottom = top + textBounds.Height() + (_labelVerticalPadding * 2);
            var right = left + textBounds.Width() + _leftOffset * 1.5f;

            (float, float, float, float) result = (left, top, right, bottom);
            return result;
        }

        [Obsolete("Allocates too mush Path instances, workaround for old phones")]
        private void DrawLine(Canvas canvas, PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            var path = new Path();
            path.MoveTo(startPoint);
            path.LineTo(endPoint);

            canvas.DrawPath(path, _lineParameters.CreateLinePaint());
        }

        public void SetPositionY(float yPixel)
        {
            // An unchanged position is neither stored again nor redrawn.
            if (_yPixel == yPixel)
            {
                return;
            }

            _yPixel = yPixel;
            InvalidateIfNeeded(yPixel);

        }

        private void InvalidateIfNeeded(float yPixel)
        {
            // Redraws whenever the new position is visible, and also once when it turns invisible
            // so the old line is erased; further off-screen moves skip Invalidate.
            bool newVisibility = yPixel >= 0 && yPixel <= Height;
            if (_lastIsYPixelVisible != newVisibility | newVisibility)
            {
                _lastIsYPixelVisible = newVisibility;
                Invalidate();
            }
        }
    }
}
