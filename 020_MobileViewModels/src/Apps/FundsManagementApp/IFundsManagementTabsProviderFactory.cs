/*
 * Creates a tabs provider from an optional amount, which callers may leave null.
 */
using System.Diagnostics.CodeAnalysis;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IFundsManagementTabsProviderFactory
    {
        IFundsManagementTabsProvider Create(decimal? amount);
    }
}
