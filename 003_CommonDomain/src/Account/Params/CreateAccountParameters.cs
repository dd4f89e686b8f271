/*
 * Base class for the immutable settings that demo and live account creation share: currency,
 * leverage, hedging or netting arrangement, swap-free flag and an optional group id.
 */
using System;

namespace Common.Domain.Account.Params
{
public abstract class CreateAccountParameters
{
    protected CreateAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree, Int64? groupId)
    {
        Currency = currency;
        Leverage = leverage;
        AccountArrangementType = accountArrangementType;
        IsSwapFree = isSwapFree;
        GroupId = groupId;
    }

    public string Currency { get; }
    public decimal Leverage { get; }
    public AccountArrangementType AccountArrangementType { get; }
    public bool IsSwapFree { get; }
    /// <summary>
    /// Null when no group id was given.
    /// </summary>
    public long? GroupId { get; }
}
}
