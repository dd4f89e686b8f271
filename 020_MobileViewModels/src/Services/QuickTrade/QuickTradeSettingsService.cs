/*
 * Bundles the market-range, stop-loss and take-profit quick-trade settings behind one object. A
 * new instance is created per dependency, and it only holds references to whichever setting
 * services the container injects.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services.QuickTrade
{
	[Export(InstanceKind.PerDependency, typeof(IQuickTradeSettingsService))]
	public class QuickTradeSettingsService : IQuickTradeSettingsService
	{
		public QuickTradeSettingsService(IQuickTradeMarketRangeSettingsService marketRangeSettingService,
			IQuickTradeStopLossSettingsService stopLoss, IQuickTradeTakeProfitSettingsService takeProfit)
		{
			MarketRange = marketRangeSettingService;
			StopLoss = stopLoss;
			TakeProfit = takeProfit;
		}

		public IQuickTradeMarketRangeSettingsService MarketRange { get; }

		public IQuickTradeStopLossSettingsService StopLoss { get; }

		public IQuickTradeTakeProfitSettingsService TakeProfit { get; }
	}
}
