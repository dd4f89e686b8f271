/*
 * Defines the account kinds, environments, hedging or netting arrangements and creation reasons,
 * and maps them to display text and to lists of arrangements. ToLocalizedString turns an
 * AccountType into a localized label. ToAccountArrangementTypes expands an account-creation
 * setting from the GUI settings model into the one or two arrangement kinds that setting allows.
 */
using System;
using System.Collections.Generic;
using Mobile.LocalizedStrings;

namespace Common.Domain.Account
{
public enum AccountType

{
    Hedged,
    Netted,
    SpreadBetting,
    USFutures,
    MamTrading,
    PammTrading
}

public enum EnvironmentType

{
    Demo,
    Live,
    Unknown
}

public enum AccountArrangementType

{
    Hedging,
    Netting
}

public enum AccountCreationReason

{
    Manual,
    Auto
}

public static class AccountTypeExtensions
{
    /// <summary>
    /// Only Hedged, Netted and SpreadBetting have labels. USFutures, MamTrading and PammTrading
    /// throw ArgumentOutOfRangeException, so callers must leave those out before asking for a
    /// label.
    /// </summary>
    public static string ToLocalizedString(this AccountType accountType)
    {
        switch (accountType)
        {
            case AccountType.Hedged:
                return MobileStrings.Hedging;
            case AccountType.Netted:
                return MobileStrings.Netting;
            case AccountType.SpreadBetting:
                return MobileStrings.TraderCredentials_SpreadBetting;
            default:
                throw new ArgumentOutOfRangeException("accountType", accountType, null);
        }
    }

    public static IEnumerable<AccountArrangementType> ToAccountArrangementTypes(this Core.GuiSettings.Model.AccountCreation.AccountType accountType)
    {
        var accountArrangementTypes = new List<AccountArrangementType>();
        switch (accountType)
        {
            case Core.GuiSettings.Model.AccountCreation.AccountType.Hedging:
                accountArrangementTypes.Add(AccountArrangementType.Hedging);
                break;
            case Core.GuiSettings.Model.AccountCreation.AccountType.Netting:
                accountArrangementTypes.Add(AccountArrangementType.Netting);
                break;
            // The combined setting yields two items in the order Hedging then Netting. Any value
            // not handled above throws ArgumentException.
            case Core.GuiSettings.Model.AccountCreation.AccountType.HedgingAndNetting:
                accountArrangementTypes.Add(AccountArrangementType.Hedging);
                accountArrangementTypes.Add(AccountArrangementType.Netting);
                break;
            default:
                throw new ArgumentException();
        }

        return accountArrangementTypes;
    }
}
}
