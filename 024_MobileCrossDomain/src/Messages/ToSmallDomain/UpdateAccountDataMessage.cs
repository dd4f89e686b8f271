/*
 * Carries a full AccountData snapshot, which SmallAccountController passes to Account.Update;
 * every account value is replaced at once, with no merging of fields.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    /// <summary>
    /// New values of the account.
    /// </summary>
    [Serializable]
    public class UpdateAccountDataMessage : Message
    {
        public UpdateAccountDataMessage(AccountData accountData)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            AccountData = accountData;
        }

        public AccountData AccountData { get; }
    }
}
