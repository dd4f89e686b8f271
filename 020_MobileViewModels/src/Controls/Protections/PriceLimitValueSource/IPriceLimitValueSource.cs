/*
 * Per-dependency value source of decimal values; declares no members.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protections.PriceLimitValueSource
{
    public interface IPriceLimitValueSource : IValueSourcePerDependency<decimal>
    {
    }
}
