using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// Minimum investment in the selected account's currency; null while no account is selected.
    /// </summary>
    public interface IMinInvestmentInCurrentTraderAccountCurrencyValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
