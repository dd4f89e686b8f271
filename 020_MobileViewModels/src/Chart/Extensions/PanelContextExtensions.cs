/*
 * Converts between chart values (time and price) and pixel positions for one panel, and shifts the
 * panel's price range. Each conversion uses the panel's own vertical transformation together with
 * the chart-wide date-time transformation and its calculator. The public pixel lookups all funnel
 * into one private overload, which yields null whenever the time cannot be placed on the
 * horizontal axis.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class PanelContextExtensions
    {
        /// <summary>
        /// Keeps the price-per-pixel scale and only offsets the top price, so the zoom is
        /// unchanged. For example, a delta of 2.5 turns a top price of 100 into 102.5. The
        /// transformation is replaced as a whole through the setter rather than modified in place.
        /// </summary>
        public static void MoveByPrice(this IPanelContext panelContext, double deltaPrice)
        {
            var yTransformation = panelContext.YTransformation;

            var priceOnTop = yTransformation.PriceOnTop + deltaPrice;
            var pixelPrice = yTransformation.PixelPrice;

            var newYTransformation = new YTransformation(priceOnTop, pixelPrice);
            panelContext.YTransformation = newYTransformation;
        }

        /// <summary>
        /// Price always converts to a pixel, but the calculator can return no absolute pixel for
        /// the time, and then no coordinates are produced at all.
        /// </summary>
        private static PixelCoordinates? GetPixelCoordinates(this IPanelContext panelContext, DateTime dateTime, double price)
        {
            var yTransformation = panelContext.YTransformation;
            var dateTimeTransformation = panelContext.ChartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = panelContext.ChartContext.DateTimeTransformationCalculator;

            var pixelPrice = yTransformation.GetPixelByPrice(price);

            var pixelDateTime = dateTimeTransformationCalculator.GetAbsolutePixelByDateTime(
                dateTimeTransformation, dateTime);

            if (pixelDateTime == null) return null;

            return PixelCoordinates.Create(pixelDateTime.Value, pixelPrice);
        }

        /// <summary>
        /// Inverse of the pixel lookup: Y gives the price, and X gives the time through the
        /// calculator's pixel-to-date conversion.
        /// </summary>
        public static ChartPoint? GetChartPoint(this IPanelContext panelContext, PixelCoordinates pixelCoordinates)
        {
            var yTransformation = panelContext.YTransformation;
            var dateTimeTransformation = panelContext.ChartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = panelContext.ChartContext.DateTimeTransformationCalculator;

            var price = yTransformation.GetPriceByPixel(pixelCoordinates.Y);
            var dateTime = dateTimeTransformationCalculator.GetDateTimeByPixel(dateTimeTransformation, pixelCoordinates.X);

            return new ChartPoint(dateTime, price);
        }

        public static PixelCoordinates? GetPixelCoordinates(this IPanelContext panelContext, IPoint point)
        {
            // A null point, or a point missing either its time or its price, has no position and
            // yields null.
            if ((point?.DateTime == null) || point.Price == null) return null;

            return GetPixelCoordinates(panelContext, point.DateTime.Value, point.Price.Value);
        }

        public static PixelCoordinates? GetPixelCoordinates(this IPanelContext panelContext, ChartPoint chartPoint)
        {
            return GetPixelCoordinates(panelContext, chartPoint.DateTime, chartPoint.Price);
        }
    }
}
