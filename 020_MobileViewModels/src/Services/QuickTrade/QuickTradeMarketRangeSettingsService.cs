/*
 * Read-only view of the market-range quick-trade settings. The enabled flag and the slippage in
 * pips both come straight from the injected memento, and there are no setters here.
 */
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Services.QuickTrade
{
	public class QuickTradeMarketRangeSettingsService : IQuickTradeMarketRangeSettingsService
	{
		private readonly QuickTradeMarketRangeMemento _quickTradeMarketRangeMemento;

		public QuickTradeMarketRangeSettingsService(QuickTradeMarketRangeMemento quickTradeMarketRangeMemento)
			=> _quickTradeMarketRangeMemento = quickTradeMarketRangeMemento;

		public bool IsEnabled => _quickTradeMarketRangeMemento.IsEnabled;

		public decimal SlippageInPipsDecimal => _quickTradeMarketRangeMemento.SlippageInPipsDecimal;
	}
}
