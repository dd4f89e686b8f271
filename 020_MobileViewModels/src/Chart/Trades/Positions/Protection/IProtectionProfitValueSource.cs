/*
 * Types the protection profit as a per-dependency source of nullable decimals.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public interface IProtectionProfitValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
