/*
 * Symbol-bound protection editor that is also a pips value provider. It redeclares PipsValue with
 * new, so this property hides the one from IProtectionViewModel. It adds thread-safe balance
 * percent, profit and estimated price values.
 */
using Common.Domain;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.ValueSources.Threading;
using Common.Domain.Symbols;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base
{
	public interface ISymbolProtectionViewModel :
		IProtectionViewModel,
		IPipsValueProvider
	{
		new decimal PipsValue { get; set; }

		IThreadSafeValueSourceViewModel<string> BalancePercent { get; }
		IThreadSafeValueSourceViewModel<string> Profit { get; }
		IThreadSafeValueSourceViewModel<decimal?> EstimatedPriceViewModel { get; }
	}
}
