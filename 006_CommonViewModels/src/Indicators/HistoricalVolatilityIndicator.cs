using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The annualised standard deviation of the log returns over Periods bars, in percent.
    /// </summary>
    [Indicator("Historical Volatility", IsOverlay = false)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("HV")]
    [System.Runtime.InteropServices.Guid("8960890c-636c-486c-ae82-270f0c3540fc")]
    public class HistoricalVolatilityIndicator : Indicator, HistoricalVolatility
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 20, MinValue = 1)]
        public int Periods { get; set; }

        [Parameter("Bar History", DefaultValue = 252, MinValue = 1)]
        public int BarHistory { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _logReturns = new CalculationSeries();

        public override void Calculate(int index)
        {
            _logReturns[index] = Math.Log(Source[index] / Source[index - 1]);
            var average = IndicatorMath.Average(_logReturns, index, Periods);
            // Yearly: the deviation of the log returns scaled by the square root of BarHistory bars.
            Result[index] = IndicatorMath.StandardDeviation(_logReturns, index, Periods, average) * Math.Sqrt(BarHistory) * 100;
        }
    }
}
