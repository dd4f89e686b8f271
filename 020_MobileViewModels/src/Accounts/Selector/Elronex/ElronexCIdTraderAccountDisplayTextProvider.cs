/*
 * Builds account description text for one broker variant, reusing the login, leverage and
 * limited-risk helpers from the base class. The short details text joins login, a type label,
 * deposit currency, leverage and limited risk with " - ". The type label maps Hedged and Netted to
 * CFD and SpreadBetting to SB.
 */
using System;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.ViewModels.Login;

namespace Mobile.ViewModels.Accounts.Selector.Elronex;

public sealed class ElronexCIdTraderAccountDisplayTextProvider : CIdTraderAccountDisplayTextProviderBase, ICIdTraderAccountDisplayTextProvider
{
    public string GetShortDetailsText(ICIdTraderAccount cIdTraderAccount)
    {
        return CredentialsDescriptionComposer.ComposeWithSeparator(" - ",
                                                                    GetLoginOrNull(cIdTraderAccount),
                                                                    CalculateAccountType(cIdTraderAccount),
                                                                    cIdTraderAccount.DepositCurrency,
                                                                    GetFormattedLeverage(cIdTraderAccount),
                                                                    GetLimitedRiskOrNull(cIdTraderAccount));
    }

    private static string CalculateAccountType(ICIdTraderAccount cIdTraderAccount)
    {
        // Any other AccountType throws ArgumentOutOfRangeException, so a new enum value makes
        // GetShortDetailsText throw until it is mapped here.
        return cIdTraderAccount.AccountType switch
               {
                   AccountType.Hedged or AccountType.Netted => "CFD",
                   AccountType.SpreadBetting => "SB",
                   _ => throw new ArgumentOutOfRangeException()
               };
    }
}
