/*
 * Account object given to the algo. The position and pending-order lists are fixed at
 * construction, and every other value has a private setter that only Update changes.
 * SmallAccountController calls Update for both the initialize and the update message, so values
 * stay at their defaults (0, null, false) until the first message arrives.
 */
using dorlaTor.API;
using dorlaTor.API.Collections;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Messages.ToSmallDomain;

namespace Mobile.CrossDomain.Trade
{
    /// <summary>
    /// The trading account as the algo sees it; its values are replaced from the host's account
    /// messages.
    /// </summary>
    public class Account : IAccount
    {
        public Account(IReadonlyList<Position> positions, IReadonlyList<PendingOrder> pendingOrders)
        {
            Positions = positions;
            PendingOrders = pendingOrders;
        }

        public IReadonlyList<Position> Positions { get; }

        public IReadonlyList<PendingOrder> PendingOrders { get; }

        public DorlaTorAccountType AccountType { get; private set; }

        public double Balance { get; private set; }

        public double Equity { get; private set; }

        public double FreeMargin { get; private set; }

        public double Margin { get; private set; }

        public double? MarginLevel { get; private set; }

        public string Currency { get; private set; }

        public bool IsLive { get; private set; }

        public double PreciseLeverage { get; private set; }

        public int Number { get; private set; }

        public string BrokerName { get; private set; }

        public double StopOutLevel { get; private set; }

        public long UserId { get; private set; }

        /// <summary>
        /// Copies all thirteen values from one snapshot, field by field, with nothing compared or
        /// merged, so each call fully replaces the previous values. A null accountData throws
        /// NullReferenceException on the first read.
        /// </summary>
        public void Update(AccountData accountData)
        {
            AccountType = accountData.AccountType;
            Balance = accountData.Balance;
            Equity = accountData.Equity;
            FreeMargin = accountData.FreeMargin;
            Margin = accountData.Margin;
            MarginLevel = accountData.MarginLevel;
            Currency = accountData.Currency;
            IsLive = accountData.IsLive;
            PreciseLeverage = accountData.PreciseLeverage;
            Number = accountData.Number;
            BrokerName = accountData.BrokerName;
            StopOutLevel = accountData.StopOutLevel;
            UserId = accountData.UserId;
        }
    }
}
