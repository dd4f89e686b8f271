/*
 * Decides whether a trader account counts as enabled, and is registered as a single shared
 * instance.
 */
using Core.Container.Attributes;
using Core.Container.Registration;
using Common.Domain.CId.Account;

namespace Common.Domain.Account
{
[Export(InstanceKind.Single, typeof(IEnabledAccountService))]
public class EnabledAccountService : IEnabledAccountService
{
    public bool IsEnabled(ICIdTraderAccount account)
    {
        // All three must hold: login is allowed, the status is Active and the account's group is
        // enabled. If any one fails, the account is not enabled.
        return account.AccountAccessRights != AccountAccessRights.NoLogin &&
               account.AccountStatus == AccountStatus.Active &&
               account.IsGroupEnabled;
    }
}
}
