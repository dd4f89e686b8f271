/*
 * Creates SubtitleValueSource instances by pairing the shared pip, profit, exchanger-factory and
 * account services held here with the per-target contexts, price source and sign supplied to each
 * Create call.
 */
using Common.Domain.Account;
using Common.Domain.Exchangers;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets;

namespace Mobile.ViewModels.Targets.Trade
{
	/// <summary>
	/// Single instance that holds only shared services; everything per target is passed to Create, so
	/// each call yields an independent source.
	/// </summary>
	[Export(InstanceKind.Single, "Chart", typeof(ISubtitleValueSourceFactory))]
	public class SubtitleValueSourceFactory : ISubtitleValueSourceFactory
	{
		private readonly IDepositDeferExchangerWrapperFactory _deferExchangerFactory;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly IPipsFormatService _pipsFormatService;
		private readonly IProfitCalculationService _profitCalculationService;
		private readonly ITradingAccountInfo _trader;


		/// <summary>
		/// All five services are stored exactly as given, and no null checks are made here.
		/// </summary>
		public SubtitleValueSourceFactory(
			IPipsFormatService pipsFormatService,
			IPipsCalculationService pipsCalculationService,
			IProfitCalculationService profitCalculationService,
			IDepositDeferExchangerWrapperFactory depositDeferExchangerWrapperFactory,
			ITradingAccountInfo trader)
		{
			_pipsFormatService = pipsFormatService;
			_pipsCalculationService = pipsCalculationService;
			_profitCalculationService = profitCalculationService;
			_deferExchangerFactory = depositDeferExchangerWrapperFactory;
			_trader = trader;
		}

		/// <summary>
		/// priceValueSource becomes the protection price that the subtitle measures against, and
		/// profitSign fixes whether the distance and profit are shown as positive or negative.
		/// </summary>
		public ISubtitleValueSource Create(
			ISymbolContext symbolContext,
			ISizeContext sizeContext,
			ITargetContext targetContext,
			IValueSourcePerDependency<decimal?> priceValueSource,
			ProfitSign profitSign)
		{
			// The constructor takes its arguments in a different order from Create's parameters,
			// so a change to either signature must keep this mapping aligned.
			return new SubtitleValueSource(
				priceValueSource,
				_pipsFormatService,
				_pipsCalculationService,
				_profitCalculationService,
				_deferExchangerFactory,
				_trader,
				symbolContext,
				sizeContext,
				targetContext,
				profitSign);
		}
	}
}
