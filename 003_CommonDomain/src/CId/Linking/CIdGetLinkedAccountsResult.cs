using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Linking
{
    /// <summary>The result to receive the trader accounts linked to a C-ID</summary>
    public class CIdGetLinkedAccountsResult : ServerResult
    {
        /// <summary>The accounts</summary>
        public ICIdTraderAccount[] Accounts { get; private set; } = new ICIdTraderAccount[0];


        /// <summary>Create a LinkedTraderAccount</summary>
        public CIdGetLinkedAccountsResult(ICIdTraderAccount[] accounts)
        {
            // This replaces the empty default, so the accounts can be null when the caller passes
            // null.
            Accounts = accounts;
        }

        /// <summary>Create a LinkedTraderAccount</summary>
        public CIdGetLinkedAccountsResult(Error error) : base(error)
        {
        }
    }
}
