/*
 * An immutable account snapshot: every value goes through the single constructor and is exposed by
 * a get-only property, so a changed account needs a new instance.
 */
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    /// <summary>
    /// A snapshot of the trading account; MarginLevel is null when no margin is used.
    /// </summary>
    [Serializable]
    public class AccountData
    {
        /// <summary>
        /// Arguments are stored as given, with no checks and no derived values. Equity, FreeMargin
        /// and MarginLevel are not recomputed from Balance or Margin here.
        /// </summary>
        public AccountData(DorlaTorAccountType accountType, double balance, double equity, double freeMargin, double margin, double? marginLevel, string currency, bool isLive, double preciseLeverage, int number, string brokerName, double stopOutLevel, long userId)
        {
            AccountType = accountType;
            Balance = balance;
            Equity = equity;
            FreeMargin = freeMargin;
            Margin = margin;
            MarginLevel = marginLevel;
            Currency = currency;
            IsLive = isLive;
            PreciseLeverage = preciseLeverage;
            Number = number;
            BrokerName = brokerName;
            StopOutLevel = stopOutLevel;
            UserId = userId;
        }

        public DorlaTorAccountType AccountType { get; }

        public double Balance { get; }

        public double Equity { get; }

        public double FreeMargin { get; }

        public double Margin { get; }

        /// <summary>
        /// The only nullable amount, so readers must handle a missing value.
        /// </summary>
        public double? MarginLevel { get; }

        /// <summary>
        /// Currency and BrokerName are strings and may be null, since the constructor does not
        /// check them.
        /// </summary>
        public string Currency { get; }

        public bool IsLive { get; }

        public double PreciseLeverage { get; }

        public int Number { get; }

        public string BrokerName { get; }

        public double StopOutLevel { get; }

        public long UserId { get; }
    }
}
