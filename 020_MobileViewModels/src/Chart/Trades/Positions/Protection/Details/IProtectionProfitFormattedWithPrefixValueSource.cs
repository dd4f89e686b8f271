/*
 * Types the prefixed, formatted protection profit as a per-dependency string value source.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
    public interface IProtectionProfitFormattedWithPrefixValueSource : IValueSourcePerDependency<string>
    {
    }
}
