/*
 * Produces short, short-details and long text for one trader account, so every selector formats
 * accounts through one source.
 */
using Common.Domain.CId.Account;

namespace Mobile.ViewModels.Accounts.Selector
{
    public interface ICIdTraderAccountDisplayTextProvider
    {
        string GetShortDisplayText(ICIdTraderAccount cIdTraderAccount);
        string GetShortDetailsText(ICIdTraderAccount cIdTraderAccount);
        string GetLongDisplayText(ICIdTraderAccount cIdTraderAccount);
    }
}
