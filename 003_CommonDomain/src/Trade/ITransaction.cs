/*
 * Declares one balance change record: its time, kinds, amount and note, with the balance and
 * equity figures stored alongside; all equity figures are nullable.
 */
using System;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Trade
{
    public interface ITransaction : IDomainObjectWithId, IId
    {
        DateTime TransactionTime { get; }
        ChangeBalanceType ChangeBalanceType { get; }
        TransactionType TransactionType { get; }
        decimal Amount { get; }
        string ExternalNote { get; }
        decimal Balance { get; }
        decimal? Equity { get; }
        decimal? MinEquity { get; }
        decimal? MaxEquity { get; }
    }
}
