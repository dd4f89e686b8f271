/*
 * Answers whether a given trader account is enabled.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Account
{
public interface IEnabledAccountService
{
    bool IsEnabled(ICIdTraderAccount account);
}
}
