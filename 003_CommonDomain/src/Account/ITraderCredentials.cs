/*
 * Describes a trader's stored login details plus account facts that may only be known later, which
 * is why most of those facts are nullable. Update sets the facts together and
 * AdditionalInfoUpdated announces the change. Matches compares two sets of credentials.
 */
using System;

namespace Common.Domain.Account
{
public interface ITraderCredentials
{
    long Login { get; }
    string AccountName { get; }
    string Password { get; }
    bool IsPasswordRemembered { get; }
    EnvironmentType? EnvironmentType { get; }
    bool IsLoggedInWithPellaro { get; set; }
    bool? IsSwapFree { get; set; }
    string DepositAssetDisplayName { get; }
    int? DepositAssetCurrencyDigits { get; }
    bool? IsLimitedRisk { get; }
    AccountType? AccountType { get; }
    decimal? Leverage { get; }
    decimal? Balance { get; }
    long? TraderId { get; }
    string AccountEnvironment { get; }

    event Action AdditionalInfoUpdated;

    bool Matches(ITraderCredentials user);
    void Update(decimal leverage, string depositAssetDisplayName, AccountType accountType, bool isSwapFree, EnvironmentType environmentType, decimal balance);
}
}
