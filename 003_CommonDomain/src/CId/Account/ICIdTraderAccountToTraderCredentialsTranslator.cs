/*
 * Maps one account record to the ITraderCredentials form.
 */
using Common.Domain.Account;

namespace Common.Domain.CId.Account
{
    public interface ICIdTraderAccountToTraderCredentialsTranslator
    {
        ITraderCredentials Translate(ICIdTraderAccount cidTraderAccount);
    }
}
