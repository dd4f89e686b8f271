/*
 * Carries the bid and ask pixel points from LineChartTools.GetRealPoints as two arrays that may
 * differ in length.
 */
using Core.Framework.Extension.Chart;

namespace Mobile.Views.TrendBars
{
    public struct RealPoints
    {
        public PointF[] Bids { get; }
        public PointF[] Asks { get; }

        public RealPoints(PointF[] bids, PointF[] asks)
        {
            Bids = bids;
            Asks = asks;
        }
    }
}
