/*
 * Creates a new stop-loss or take-profit protection object for a position on each call. The
 * container exports one shared instance, which holds the command factory, the command service and
 * the stop-loss state source factory. The first two are passed to every protection it creates.
 * Only the stop-loss kind also receives the state source factory, which it uses to decide whether
 * it can be removed.
 */
using Common.Domain.Protection;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Protection.TakeProfit;

namespace Mobile.Domain.Protection
{
	[Export(InstanceKind.Single, typeof(IPositionProtectionFactory))]
	public class PositionProtectionFactory : IPositionProtectionFactory
	{
		private readonly ITradeCommandFactory _tradeCommandFactory;
		private readonly ITradingCommandService _tradingCommandService;
		private readonly IFactory<ISymbol, IStopLossStateValueSource> _stopLossStateValueSourceFactory;

		public PositionProtectionFactory(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService, IFactory<ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory)
		{
			_tradeCommandFactory = tradeCommandFactory;
			_tradingCommandService = tradingCommandService;
			_stopLossStateValueSourceFactory = stopLossStateValueSourceFactory;
		}

		public IPositionProtection CreateStopLossProtection(IPosition position)
		{
			return new StopLossPositionProtection(position, _tradeCommandFactory, _tradingCommandService, _stopLossStateValueSourceFactory);
		}

		public IPositionProtection CreateTakeProfitProtection(IPosition position)
		{
			return new TakeProfitPositionProtection(position, _tradeCommandFactory, _tradingCommandService);
		}
	}
}
