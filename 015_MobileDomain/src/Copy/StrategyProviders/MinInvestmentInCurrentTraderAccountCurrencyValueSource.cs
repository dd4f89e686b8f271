/*
 * Holds the minimum investment for a strategy provider in the selected account's terms as a
 * nullable decimal value source, bound to the main thread. A singular async operation does the
 * work. It is started once in the constructor and again on each SelectedAccountChanged or strategy
 * provider Updated event. CalculateMinInvestment stores its result in _minInvestment and calls
 * Invalidate, and CalculateValue then hands that stored value out. Dispose unhooks both events and
 * disposes the operation.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Conversions;
using ISelectedAccountProvider = Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.ISelectedAccountProvider;
using Common.Domain.Equality;

namespace Mobile.Domain.Copy.StrategyProviders;

public class MinInvestmentInCurrentTraderAccountCurrencyValueSource : ValueSource<decimal?>,
	IMinInvestmentInCurrentTraderAccountCurrencyValueSource
{
	private readonly ISingularAsyncOperation _calculateMinInvestmentOperation;
	private readonly IMinInvestmentService _minInvestmentService;
	private readonly IStrategyProvider _strategyProvider;
	private readonly ISelectedAccountProvider _tradingAccountProvider;
	/// <summary>
	/// Last computed value; stays null until the first calculation completes.
	/// </summary>
	private decimal? _minInvestment;

	public MinInvestmentInCurrentTraderAccountCurrencyValueSource(IStrategyProvider strategyProvider,
		ISelectedAccountProvider tradingAccountProvider, IMinInvestmentService minInvestmentService,
		ISingularAsyncOperationFactory singularAsyncOperationFactory) : base(ThreadKind.Main)
	{
		_strategyProvider = strategyProvider;
		_tradingAccountProvider = tradingAccountProvider;
		_minInvestmentService = minInvestmentService;

		_tradingAccountProvider.SelectedAccountChanged += StartCalculating;
		_strategyProvider.Updated += StartCalculating;

		_calculateMinInvestmentOperation =
			singularAsyncOperationFactory.Create(CalculateMinInvestment);
		_calculateMinInvestmentOperation.Start();
	}

	private void StartCalculating() => _calculateMinInvestmentOperation.Start();

	private async Task CalculateMinInvestment(IPublicCancellationToken cancellationToken)
	{
		// With no account selected, the service is not called at all.
		if(_tradingAccountProvider.SelectedAccount == null)
		{
			// Listeners are told the value became null.
			_minInvestment=null;
			Invalidate();
			return;
		}
		
		_minInvestment = await _minInvestmentService.CalculateMinInvestment(
			_tradingAccountProvider.SelectedAccount!,
			_strategyProvider,
			cancellationToken);
		
		// Invalidate comes after the field is assigned, so listeners read the new value through
		// CalculateValue.
		Invalidate();
	}
	
	
	/// <summary>
	/// Returns the stored result and does no work, so reading the value never waits on the service.
	/// </summary>
	protected override decimal? CalculateValue() => _minInvestment;

	public void Dispose()
	{
		_tradingAccountProvider.SelectedAccountChanged -= StartCalculating;
		_strategyProvider.Updated -= StartCalculating;
		_calculateMinInvestmentOperation.Dispose();
	}
}
