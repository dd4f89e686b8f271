/*
 * Creates a new CopyTradeStatisticViewModel on every Create call, each sharing the one money
 * formatter injected at construction. The factory keeps no reference to what it creates, so
 * disposing each instance falls to the caller.
 */
using Common.ViewModels.Formatting;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
	[Export(InstanceKind.PerDependency, typeof(ICopyTradeStatisticViewModelFactory))]
	public class CopyTradeStatisticViewModelFactory : ICopyTradeStatisticViewModelFactory
	{
		private readonly IMoneyFormatter _moneyFormatter;

		public CopyTradeStatisticViewModelFactory(IMoneyFormatter moneyFormatter)
		{
			_moneyFormatter = moneyFormatter;
		}

		public ICopyTradeStatisticViewModel Create() => new CopyTradeStatisticViewModel(_moneyFormatter);
	}
}
