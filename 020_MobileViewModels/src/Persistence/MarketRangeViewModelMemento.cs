/*
 * An abstract base for market range settings, where slippage starts at 5 and IsEnabled starts at
 * false.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public abstract class MarketRangeViewModelMemento : IRootMemento
    {
        protected MarketRangeViewModelMemento()
        {
            SlippageInPipsDecimal = 5;
        }

        public decimal SlippageInPipsDecimal { get; set; }
        public bool IsEnabled { get; set; }
    }
}
