/*
 * Computes the Ichimoku lines from midpoints of the high-low range. Tenkan Sen and Kijun Sen are
 * written at the current bar. The Chikou Span writes the current close into an earlier slot, and
 * both Senkou spans write into a slot ahead of it. Each call therefore fills three different
 * positions in the output series.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The Ichimoku lines: midpoints of the high-low range over three periods, the close drawn back and the cloud drawn ahead.
    /// </summary>
    [Indicator("Ichimoku Kinko Hyo", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("Ichimoku")]
    [Cloud("Senkou Span A", "Senkou Span B")]
    [System.Runtime.InteropServices.Guid("73499676-344f-414e-8349-54d5a7bdc1b4")]
    public class IchimokuKinkoHyoIndicator : Indicator, IchimokuKinkoHyo
    {
        [Parameter("Tenkan Sen Periods", DefaultValue = 9, MinValue = 1)]
        public int TenkanSenPeriods { get; set; }

        [Parameter("Kijun Sen Periods", DefaultValue = 26, MinValue = 1)]
        public int KijunSenPeriods { get; set; }

        [Parameter("Senkou Span B Periods", DefaultValue = 52, MinValue = 1)]
        public int SenkouSpanBPeriods { get; set; }

        [Output("Tenkan Sen")]
        public IndicatorDataSeries TenkanSen { get; set; }

        [Output("Kijun Sen")]
        public IndicatorDataSeries KijunSen { get; set; }

        [Output("Chikou Span")]
        public IndicatorDataSeries ChikouSpan { get; set; }

        [Output("Senkou Span A")]
        public IndicatorDataSeries SenkouSpanA { get; set; }

        [Output("Senkou Span B")]
        public IndicatorDataSeries SenkouSpanB { get; set; }

        public override void Calculate(int index)
        {
            var tenkanSen = Middle(index, TenkanSenPeriods);
            var kijunSen = Middle(index, KijunSenPeriods);
            TenkanSen[index] = tenkanSen;
            KijunSen[index] = kijunSen;
            // The lagging close is drawn KijunSenPeriods bars back, the cloud as many bars ahead.
            if (index >= KijunSenPeriods)
            {
                // Skipped for early bars, whose target slot would fall before index 0.
                ChikouSpan[index - KijunSenPeriods] = Bars.ClosePrices[index];
            }

            // Example: with KijunSenPeriods 26, bar 100 fills the cloud at slot 126 and the Chikou
            // Span at slot 74.
            SenkouSpanA[index + KijunSenPeriods] = (tenkanSen + kijunSen) / 2;
            SenkouSpanB[index + KijunSenPeriods] = Middle(index, SenkouSpanBPeriods);
        }

        /// <summary>
        /// The midpoint between the highest high and the lowest low over the last periods bars
        /// ending at index.
        /// </summary>
        private double Middle(int index, int periods)
        {
            return (IndicatorMath.Highest(Bars.HighPrices, index, periods) + IndicatorMath.Lowest(Bars.LowPrices, index, periods)) / 2;
        }
    }
}
