/*
 * Creates expected-margin value sources for a given symbol, account, stop-loss and size context.
 * It passes in the margin repository, deferred-event factory and profit-values factory that it
 * holds. The factory is exported as a single instance, while each Create call returns a new source
 * that stays subscribed to the passed contexts until it is disposed.
 */
using Common.ViewModels.ValueSources.Profit;
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Common.ViewModels.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.ValueSources.Profit
{
	[Export(InstanceKind.Single, typeof(IExpectedMarginInDepositAssetValueSourceFactory))]
	public class ExpectedMarginInDepositAssetValueSourceFactory : IExpectedMarginInDepositAssetValueSourceFactory
	{
		private readonly IDeferredEventsFactory _deferredEventFactory;
		private readonly IExpectedMarginRepository _expectedMarginRepository;
		private readonly IProfitValuesFactory _profitValuesFactory;

		public ExpectedMarginInDepositAssetValueSourceFactory(IExpectedMarginRepository expectedMarginRepository,
			IDeferredEventsFactory deferredEventFactory, IProfitValuesFactory profitValuesFactory)
		{
			_expectedMarginRepository = expectedMarginRepository;
			_deferredEventFactory = deferredEventFactory;
			_profitValuesFactory = profitValuesFactory;
		}

		/// <summary>
		/// The parameters are passed in the constructor's own order, which puts the trader first
		/// and the stop-loss context after the deferred-event factory.
		/// </summary>
		public IValueSourcePerDependency<ExpectedMargin?> Create(ISymbolContext symbolContext, ITradingAccountInfo trader,
			IStopLossContext stopLossContext, ISizeContext sizeContext)
		{
			return new ExpectedMarginInDepositAssetValueSource(trader, symbolContext, sizeContext, _expectedMarginRepository,
				_deferredEventFactory, stopLossContext, _profitValuesFactory);
		}
	}
}
