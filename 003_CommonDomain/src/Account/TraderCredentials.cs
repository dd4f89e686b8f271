/*
 * Default implementation of ITraderCredentials. The constructor records a login with optional
 * stored details, and Update later refreshes the account facts and notifies subscribers. Login,
 * account name, password, trader id, currency digits, limited-risk flag and environment string are
 * fixed at construction. Leverage, asset name, balance, account type and environment type change
 * only through Update. The remember-password, pellaro and swap-free flags can be set freely.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Account
{
[System.Diagnostics.DebuggerDisplay("TraderCredentials: {Login}, EnvironmentType={EnvironmentType}")]
public class TraderCredentials : ITraderCredentials
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TraderCredentials");

    /// <summary>
    /// Every optional detail defaults to null (unknown), except the password and account
    /// environment, which default to empty strings, and the pellaro flag, which defaults to false.
    /// </summary>
    public TraderCredentials(long login, String accountName = null, String password = "", EnvironmentType? environmentType = null, decimal? leverage = null, string depositAssetDisplayName = null, decimal? balance = null, bool isLoggedInWithPellaro = false,
                             AccountType? accountType = null, bool? isSwapFree = null, bool? isLimitedRisk = null, long? traderId = null, string accountEnvironment = "", int? depositAssetCurrencyDigits = null)
    {
        Login = login;
        AccountName = accountName;
        Password = password;
        Leverage = leverage;
        DepositAssetDisplayName = depositAssetDisplayName;
        DepositAssetCurrencyDigits = depositAssetCurrencyDigits;
        Balance = balance;
        AccountType = accountType;
        IsSwapFree = isSwapFree;
        IsLimitedRisk = isLimitedRisk;
        TraderId = traderId;
        EnvironmentType = environmentType;
        IsLoggedInWithPellaro = isLoggedInWithPellaro;
        AccountEnvironment = accountEnvironment;
        // Only the pellaro flag is logged, never the password.
        _logger.Info(string.Format("{0} = {1}", nameof(IsLoggedInWithPellaro), isLoggedInWithPellaro));
    }

    public long Login { get; }
    public String AccountName { get; }
    public String Password { get; }
    /// <summary>
    /// The constructor does not set this, so it starts false until a caller sets it.
    /// </summary>
    public bool IsPasswordRemembered { get; set; }
    public bool IsLoggedInWithPellaro { get; set; }
    public bool? IsSwapFree { get; set; }
    public decimal? Leverage { get; private set; }
    public string DepositAssetDisplayName { get; private set; }
    public int? DepositAssetCurrencyDigits { get; }
    public decimal? Balance { get; private set; }

    public AccountType? AccountType { get; private set; }
    public bool? IsLimitedRisk { get; }

    public long? TraderId { get; }

    public string AccountEnvironment { get; }

    public EnvironmentType? EnvironmentType { get; private set; }

    /// <summary>
    /// Compares on Login only: two credentials with the same login but different environments still
    /// match, and null never matches.
    /// </summary>
    public bool Matches(ITraderCredentials other)
    {
        return other != null && Login == other.Login;
    }

    /// <summary>
    /// Overwrites all six facts before raising AdditionalInfoUpdated, so listeners see the new
    /// values together. Currency digits and the limited-risk flag are left unchanged.
    /// </summary>
    public void Update(decimal leverage, string depositAssetDisplayName, AccountType accountType, bool isSwapFree, EnvironmentType environmentType, decimal balance)
    {
        Leverage = leverage;
        DepositAssetDisplayName = depositAssetDisplayName;
        AccountType = accountType;
        IsSwapFree = isSwapFree;
        EnvironmentType = environmentType;
        Balance = balance;
        AdditionalInfoUpdated.Raise();
    }

    public event Action AdditionalInfoUpdated;
}
}
