/*
 * A serializable two-value enum whose default numbering makes Withdraw 0 and Deposit 1.
 */
using System;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Client
{
    [Serializable]
    public enum TransactionRequestType
    {
        Withdraw,
        Deposit
    }
}
