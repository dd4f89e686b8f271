using dorlaTor.API;

namespace Common.Indicators
{
    /// <summary>
    /// An indicator one built-in indicator runs inside itself over its own series. The owner calls
    /// Calculate for every index in order, so the inner one sees the same bars.
    /// </summary>
    internal sealed class InnerIndicator
    {
        private readonly Indicator _indicator;

        public InnerIndicator(Indicator indicator, IndicatorDataSeries result)
        {
            _indicator = indicator;
            Result = result;
        }

        public IndicatorDataSeries Result { get; }

        public double Calculate(int index)
        {
            _indicator.Calculate(index);
            return Result[index];
        }
    }
}
