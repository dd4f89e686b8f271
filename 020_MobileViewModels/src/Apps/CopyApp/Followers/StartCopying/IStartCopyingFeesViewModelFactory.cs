/*
 * Builds the fees view model from a strategy provider and three value sources. These are the
 * minimum investment in the current trader account currency, and the deposit asset's name and
 * digits.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	public interface IStartCopyingFeesViewModelFactory
	{
		IStartCopyingFeesViewModel Create(
			IStrategyProvider strategyProvider,
			IMinInvestmentInCurrentTraderAccountCurrencyValueSource minInvestmentInCurrentTraderAccountCurrencyValueSource,
			IDepositAssetNameValueSource depositAssetNameValueSource,
			IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource);
	}
}
