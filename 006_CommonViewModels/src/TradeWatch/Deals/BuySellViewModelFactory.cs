/*
 * Creates a BuySellViewModel from a deal's symbol, side, filled volume and execution price. A
 * missing execution price passes null, leaving the quote-side amount at zero.
 */
using Common.Domain.Deals;
using Core.Container.Attributes;

namespace Common.ViewModels.TradeWatch.Deals {
    [Export(InstanceKind.PerDependency, typeof(BuySellViewModelFactory), typeof(IBuySellViewModelFactory))]
    public class BuySellViewModelFactory : IBuySellViewModelFactory {
        public IBuySellViewModel Create(IBaseDeal deal) => new BuySellViewModel(deal.Symbol, deal.ExecutionPrice?.Value, deal.TradeSide, deal.FilledVolume);
    }
}
