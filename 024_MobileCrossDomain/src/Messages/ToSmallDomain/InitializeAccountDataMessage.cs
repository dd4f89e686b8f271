/*
 * Bundles an AccountData snapshot with arrays of PositionData and PendingOrderData in one
 * ProcessableInDataMode message, so a receiver gets the account and its orders together.
 */
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders;
using Mobile.CrossDomain.Messages.ToSmallDomain.Positions;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    /// <summary>
    /// The account with its open positions and pending orders, sent in reply to GetAccountMessage.
    /// </summary>
    [Serializable]
    public class InitializeAccountDataMessage : Message
    {
        /// <summary>
        /// All three values are stored as given, with no checks, and the arrays are kept by
        /// reference.
        /// </summary>
        public InitializeAccountDataMessage(AccountData accountData, PositionData[] positions, PendingOrderData[] pendingOrders)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            AccountData = accountData;
            Positions = positions;
            PendingOrders = pendingOrders;
        }

        public AccountData AccountData { get; }

        public PositionData[] Positions { get; }

        public PendingOrderData[] PendingOrders { get; }
    }
}
