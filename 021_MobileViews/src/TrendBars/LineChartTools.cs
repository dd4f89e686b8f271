/*
 * Turns records into pixel points for the line-based drawers. GetPoints maps each visible closing
 * price to one point, in index order, in an array sized exactly to the visible range.
 * GetRealPoints builds separate bid and ask arrays, keeping only values that are numbers and
 * flagged real. Its range can be widened by the two private helpers, by up to 50 records on each
 * side.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Chart;
using Mobile.AlgoModel.DataManager;

namespace Mobile.Views.TrendBars
{
    public static class LineChartTools
    {
        /// <summary>
        /// Limits how many extra records are inspected beyond each edge when the bid and ask range
        /// is widened.
        /// </summary>
        private const int TriesToGetPointOutsideTheScreen = 50;

        public static PointF[] GetPoints(ref DrawingArgs drawingArgs)
        {
            var dataManager = drawingArgs.UIThreadDataManager;
            // Clamped to the last record; with MaxVisibleIndex 30, RecordCount 25 and a start
            // index of 10, this gives 24 and a count of 15.
            var maxDrawnIndex = System.Math.Min(drawingArgs.ViewPort.MaxVisibleIndex, dataManager.RecordCount - 1);
            var startIndex = drawingArgs.ViewPort.XCoordinate.Index;
            var count = maxDrawnIndex - startIndex + 1;
            // Covers an empty data set and a start index past the last record; callers then test
            // for a zero-length result.
            if (count <= 0)
            {
                return new PointF[0];
            }

            var yTransform = drawingArgs.YTransformation;
            var dateTimeTransform = drawingArgs.DateTimeTransformation;
            var points = new PointF[count];
            for (var i = startIndex; i <= maxDrawnIndex; i++)
            {
                var x = drawingArgs.DateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransform, i);
                var close = dataManager.Close[i];
                var y = yTransform.GetPixelByPrice(close);
                // Points are stored relative to the start, so index 10 lands in slot 0 in the
                // example above.
                var pointIndex = i - startIndex;
                points[pointIndex].X = (float) x;
                points[pointIndex].Y =(float)y;
            }

            return points;
        }

        public static RealPoints GetRealPoints(ref DrawingArgs drawingArgs)
        {
            var dataManager = drawingArgs.UIThreadDataManager;
            // Both edges are widened before counting, so the range can reach past the visible
            // records on either side.
            var maxDrawnIndex = GetCorrectedMaxIndex(drawingArgs.ViewPort.MaxVisibleIndex, dataManager);
            var startIndex = GetCorrectedStartIndex(drawingArgs.ViewPort.XCoordinate.Index, dataManager);
            var count = maxDrawnIndex - startIndex + 1;
            if (count <= 0)
            {
                return new RealPoints(new PointF[0], new PointF[0]);
            }

            var yTransform = drawingArgs.YTransformation;
            var dateTimeTransform = drawingArgs.DateTimeTransformation;
            // Lists are used rather than sized arrays, because the number of real bid and ask
            // values is known only after the scan.
            var bids = new List<PointF>();
            var asks = new List<PointF>();
            for (var i = startIndex; i <= maxDrawnIndex; i++)
            {
                var x = (float) drawingArgs.DateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransform, i);
                var bid = dataManager.Bid[i];
                var ask = dataManager.Ask[i];
                // A bid is kept only when it is a number and the record marks it real; asks follow
                // the same rule independently, so the two arrays can differ in length.
                if (!double.IsNaN(bid) && dataManager.IsRealBid[i])
                {
                    bids.Add(new PointF(x, (float)yTransform.GetPixelByPrice(bid)));
                }

                if (!double.IsNaN(ask) && dataManager.IsRealAsk[i])
                {
                    asks.Add(new PointF(x, (float)yTransform.GetPixelByPrice(ask)));
                }
            }

            return new RealPoints(bids.ToArray(), asks.ToArray());
        }

        private static int GetCorrectedStartIndex(int startIndex, IUIThreadReadOnlyDataManager dataManager)
        {
            var hasAsk = false;
            var hasBid = false;
            // Walks back from the start index over up to 51 indices (the start plus 50 earlier
            // ones). The real ask and real bid need not be on the same record. Returns the first
            // index by which both have been seen, or else the unchanged start index.
            for (var i = startIndex; i >= startIndex - TriesToGetPointOutsideTheScreen; i--)
            {
                if (dataManager.IsRealAsk[i])
                {
                    hasAsk = true;
                }

                if (dataManager.IsRealBid[i])
                {
                    hasBid = true;
                }

                if (hasAsk && hasBid)
                {
                    return i;
                }
            }
            
            return startIndex;
        }

        private static int GetCorrectedMaxIndex(int endIndex, IUIThreadReadOnlyDataManager dataManager)
        {
            var hasAsk = false;
            var hasBid = false;
            // Walks forward in the same way, but returns RecordCount - 1 as soon as the index
            // reaches it. With RecordCount 100 and endIndex 97, if a real ask and a real bid have
            // not both been seen by 98, the result is 99.
            for (var i = endIndex; i <= endIndex + TriesToGetPointOutsideTheScreen; i++)
            {
                var maxIndex = dataManager.RecordCount - 1;
                if (i >= maxIndex)
                {
                    return maxIndex;
                }

                if (dataManager.IsRealAsk[i])
                {
                    hasAsk = true;
                }

                if (dataManager.IsRealBid[i])
                {
                    hasBid = true;
                }

                if (hasAsk && hasBid)
                {
                    return i;
                }
            }

            return endIndex;
        }
    }
}
