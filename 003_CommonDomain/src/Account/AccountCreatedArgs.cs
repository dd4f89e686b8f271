/*
 * Bundles trader credentials, an ICIdTraderAccount and an AccountCreationReason into one read-only
 * object. The constructor stores each argument as given, with no null checks.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Account
{
    public class AccountCreatedArgs
    {
        public ITraderCredentials Credentials { get; }
        public AccountCreationReason Reason { get; }
        public ICIdTraderAccount ICIdTraderAccount { get; }

        public AccountCreatedArgs(ITraderCredentials credentials, ICIdTraderAccount cIdTraderAccount, AccountCreationReason reason)
        {
            Credentials = credentials;
            Reason = reason;
            ICIdTraderAccount = cIdTraderAccount;
        }
    }
}
