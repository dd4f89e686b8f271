/*
 * Builds PaintKey descriptions for chart drawing: chart lines, text, aura strokes and anchor
 * points. Each overload that takes a color resource id resolves it to a Color and hands off to the
 * Color overload, so each style is defined once. Callers such as the x axis pass the returned key
 * to PaintCache to get an actual paint.
 */
using Core.Framework.Extension.Extensions;
using Android.Graphics;
using Core.Framework.Extension;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Axises
{
    public static class PaintFactory
    {
        #region Public Methods

        public static PaintKey CreateForChartLine(int colorId) => CreateForChartLine(colorId.ColorFromResourceId());

        public static PaintKey CreateForChartLine(Color color)
        {
            // Width comes from the shared default provider, the same source CrosshairView uses for
            // its line parameters.
            var lineWidthInPx = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            return new PaintKey(color.ToPclColor(), lineWidthInPx, FillType.Fill, false, 0f);
        }

        public static PaintKey CreateForText(int colorId) => CreateForText(colorId.ColorFromResourceId());

        public static PaintKey CreateForText(Color color)
        {
            // Text keys created without an explicit size take the x axis label dimension, whatever
            // text they are used for.
            var textSize = ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.axis_x_text_size);
            return CreateForText(color, textSize);
        }

        public static PaintKey CreateForText(Color color, float textSize)
        {
            // Stroke width is 0 here; only the color and the given text size vary between text
            // keys.
            return new PaintKey(color.ToPclColor(), 0, FillType.Fill, true, textSize);
        }

        public static PaintKey CreateForDrawingAuraStroke(bool isDoubleWidth, Color color,
            Cap cap = Cap.Round)
        {
            // The base value is 20 when isDoubleWidth is set and 10 otherwise, then converted with
            // ToPixels before narrowing to float.
            var width = ((double) (isDoubleWidth ? 20 : 10)).ToPixels().ToFloat();

            return new PaintKey(color.ToPclColor(),
                width,
                FillType.Fill,
                true,
                0f,
                null,
                cap);
        }

        public static PaintKey CreateForDrawingAnchorPoint()
        {
            // Fixed opaque grey (alpha 255, each channel 150), so anchor points look the same
            // whatever the theme or configured colors.
            var strokeColor = Core.Framework.Extension.System.Color.FromArgb(255, 150, 150, 150);

            return new PaintKey(strokeColor,
                0f,
                FillType.Fill,
                true,
                0f);
        }

        #endregion
    }
}
