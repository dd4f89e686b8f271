/*
 * Exposes figures worked out for the current account, such as equity, margin and profit, and
 * raises Updated when they change.
 */
using System;

namespace Common.Domain.Account
{
public interface IAccountCalculatedInfoProvider
{
    decimal Equity { get; }
    decimal MarginUsed { get; }
    decimal FreeMargin { get; }
    decimal ActiveBonus { get; }
    /// <summary>
    /// Nullable, so a margin level may be absent.
    /// </summary>
    decimal? MarginLevel { get; }
    decimal NetProfit { get; }
    decimal GrossProfit { get; }
    decimal CashEquity { get; }
    decimal AvailableForWithdrawal { get; }

    event Action Updated;
}
}
