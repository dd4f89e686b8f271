/*
 * Settable data record for one balance change: identifier, time, change and transaction types,
 * amount, resulting balance, a note, and optional equity figures.
 */
using System;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trade
{
    public class Transaction : ITransaction
    {
        public long Id { get; set; }

        public DateTime TransactionTime { get; set; }

        public ChangeBalanceType ChangeBalanceType { get; set; }

        public TransactionType TransactionType { get; set; }

        public decimal Amount { get; set; }

        public decimal Balance { get; set; }

        public string ExternalNote { get; set; }

        /// <summary>
        /// The equity figures are nullable, so a transaction may carry none of them.
        /// </summary>
        public decimal? Equity { get; set; }

        public decimal? MinEquity { get; set; }

        public decimal? MaxEquity { get; set; }
    }
}
