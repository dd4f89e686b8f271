/*
 * Builds min-investment value sources. It supplies the single shared min-investment service and
 * singular-operation factory taken from the container, so callers pass only the strategy provider
 * and the account provider. The factory itself is exported as a single instance under its
 * interface. Each source it returns begins calculating at once and stays subscribed to both
 * providers' events until it is disposed.
 */
using Common.Domain.Async;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Conversions;
using ISelectedAccountProvider = Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.ISelectedAccountProvider;

namespace Mobile.Domain.Copy.StrategyProviders;

[Export(InstanceKind.Single, typeof(IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory))]
public class MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory :
	IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory
{
	private readonly IMinInvestmentService _minInvestmentService;
	private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

	public MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory(IMinInvestmentService minInvestmentService,
		ISingularAsyncOperationFactory singularAsyncOperationFactory)
	{
		_minInvestmentService = minInvestmentService;
		_singularAsyncOperationFactory = singularAsyncOperationFactory;
	}

	/// <summary>
	/// Returns a new instance on each call; the caller owns it and must call its Dispose to unhook
	/// the events.
	/// </summary>
	public IMinInvestmentInCurrentTraderAccountCurrencyValueSource Create(IStrategyProvider strategyProvider,
		ISelectedAccountProvider tradingAccountProvider) =>
		new MinInvestmentInCurrentTraderAccountCurrencyValueSource(strategyProvider, tradingAccountProvider,
			_minInvestmentService, _singularAsyncOperationFactory);
}
