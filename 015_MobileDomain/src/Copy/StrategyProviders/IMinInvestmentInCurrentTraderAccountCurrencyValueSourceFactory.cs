/*
 * Declares a factory that builds a minimum-investment value source from a strategy provider and
 * the provider of the selected trading account.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory
    {
        IMinInvestmentInCurrentTraderAccountCurrencyValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider tradingAccountProvider);        
    }
}
