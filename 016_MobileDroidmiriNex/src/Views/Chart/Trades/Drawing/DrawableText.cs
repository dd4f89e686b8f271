/*
 * Defines three items that a rectangle drawer lays out left to right: a vertically centered bitmap
 * with optional padding, an invisible fixed-width margin, and a text label. Each item reports
 * Width and MinHeight, which the caller sums and maximizes to size the surrounding rectangle. Each
 * then draws at the x and rectangle passed in DrawingArgs. Sizes are recomputed when an input that
 * affects them changes, and resource-based sizes appear only after ApplyResources.
 */
using Android.Content.Res;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Views.Canvas;
using System;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    internal class DrawableBitmap : IDrawableItem
    {
        private Bitmap _bitmap;
        private float _verticalPadding;
        public Paint Paint { private get; set; }

        public float? MinHeight { get; private set; }
        public float? Width { get; private set; }

        public void Draw(DrawingArgs args)
        {
            if (_bitmap == null)
                return;

            var x = args.X;

            // The cached MinHeight already includes the padding on both sides.
            var bitmapHeight = MinHeight ?? GetBitmapHeightWithPadding();
            // Centers the padded height, then skips the top padding: center 50, bitmap 20 and
            // padding 4 give height 28 and y = 50 − 14 + 4 = 40, so the bitmap spans 40 to 60.
            var y = args.RoundingRectangle.CenterY() - bitmapHeight * 0.5f + _verticalPadding;

            args.Canvas.DrawBitmap(_bitmap, x, y, Paint);
        }

        public IDrawableItem ApplyResources(Resources resources)
        {
            return this;
        }

        public void SetBitmap(Bitmap bitmap)
        {
            _bitmap = bitmap;
            Width = _bitmap.Width;

            MinHeight = GetBitmapHeightWithPadding();
        }

        public void SetVerticalPadding(float verticalPadding)
        {
            _verticalPadding = verticalPadding;
            MinHeight = GetBitmapHeightWithPadding();
        }

        private float GetBitmapHeightWithPadding()
        {
            // Without a bitmap, only the two paddings count.
            if (_bitmap == null) 
                return _verticalPadding * 2f;

            return _bitmap.Height + _verticalPadding * 2f;
        }
    }

    /// <summary>
    /// Reserves horizontal space only: Draw is empty and MinHeight is always null, so a margin
    /// never sets the rectangle's height.
    /// </summary>
    internal class DrawableMargin : IDrawableItem
    {
        private readonly int _dimensionId;

        public DrawableMargin(int dimensionId)
        {
            _dimensionId = dimensionId;
        }

        public float? MinHeight { get; }
        public float? Width { get; private set; }

        public void Draw(DrawingArgs args)
        {
        }

        public IDrawableItem ApplyResources(Resources resources)
        {
            // Width stays null, which the layout counts as zero, until resources are applied.
            Width = resources.GetDimension(_dimensionId);
            return this;
        }
    }

    internal class DrawableText : IDrawableItem
    {
        private readonly PaintContainer _paintContainer;
        private readonly Dictionary<miriNex.Extensions.StringPaintKeyKey, Rect> _textBoundsCache;
        private float _labelVerticalPadding;
        private string _text;
        private Rect _textBounds;

        public DrawableText(PaintContainer paintContainer, Dictionary<miriNex.Extensions.StringPaintKeyKey, Rect> textBoundsCache)
        {
            _paintContainer = paintContainer;
            _textBoundsCache = textBoundsCache;
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                InvalidateSize();
            }
        }

        public float? MinHeight { get; private set; }
        public float? Width { get; private set; }

        public void Draw(DrawingArgs args)
        {
            var paint = _paintContainer.GetPaint();
            if (Text == null || paint == null || _textBounds == null)
                return;

            var textHeight = _textBounds.Height();
            var maxH = args.RoundingRectangle.Height() - textHeight;

            // Places the baseline so the measured text height is centered: rectangle height 40 and
            // text height 20 give maxH 20, so the baseline sits 10 above the bottom and the glyphs
            // span the middle 20.
            var y = args.RoundingRectangle.Bottom - maxH * 0.5f;

            args.Canvas.DrawText(Text, args.X, y, paint);
        }

        public IDrawableItem ApplyResources(Resources resources)
        {
            _labelVerticalPadding = resources.GetDimension(Resource.Dimension.tiny_margin);
            InvalidateSize();
            return this;
        }

        public void SetPaintKey(in PaintKey paintKey)
        {
            _paintContainer.SetPaintKey(paintKey);
            InvalidateSize();
        }

        private void InvalidateSize()
        {
            // Sizes are cleared first, so missing text, paint or key leaves the item with no width
            // or height.
            Width = MinHeight = null;

            var paint = _paintContainer.GetPaint();
            if (paint == null || Text == null || !_paintContainer.Key.HasValue)
                return;

            // Width is measured on the actual text and truncated to whole pixels.
            Width = (int)paint.MeasureText(Text);

            // Height is measured on the upper-cased text through the shared bounds cache, so it
            // does not depend on the case of the letters.
            var textBounds = _paintContainer.Key.Value.GetTextBounds(Text.ToUpper(), _textBoundsCache);

            // Padding goes above and below the text. It is 0 until ApplyResources runs, and that
            // call recomputes the size.
            MinHeight = textBounds.Height() + _labelVerticalPadding * 2;
            _textBounds = textBounds;
        }
    }
}
