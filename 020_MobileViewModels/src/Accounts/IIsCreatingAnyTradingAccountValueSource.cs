/*
 * Adds no members; it names a bool value source for injection.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Accounts
{
    public interface IIsCreatingAnyTradingAccountValueSource : IValueSource<bool>
    {
    }
}
