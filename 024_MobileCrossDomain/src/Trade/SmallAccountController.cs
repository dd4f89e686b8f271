/*
 * Feeds host account snapshots into one Account; the initialize and update messages both go to
 * Account.Update, so they behave the same. The subscriptions made in the constructor last until
 * Dispose removes them, and after that the account keeps its last values.
 */
using System;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.ToSmallDomain;

namespace Mobile.CrossDomain.Trade
{
    /// <summary>
    /// Keeps the account current from the host's account messages for as long as the dispatcher
    /// lives.
    /// </summary>
    public class SmallAccountController : IDisposable
    {
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly Account _account;

        public SmallAccountController(IMessageDispatcher messageDispatcher, Account account)
        {
            _messageDispatcher = messageDispatcher;
            _account = account;

            _messageDispatcher.Subscribe<InitializeAccountDataMessage>(OnInitializeAccount);
            _messageDispatcher.Subscribe<UpdateAccountDataMessage>(OnUpdateAccount);
        }

        /// <summary>
        /// The initialize message also carries positions, which SmallPositionsController handles
        /// through its own subscription; only the account part is used here.
        /// </summary>
        private void OnInitializeAccount(InitializeAccountDataMessage message)
        {
            _account.Update(message.AccountData);
        }

        private void OnUpdateAccount(UpdateAccountDataMessage message)
        {
            _account.Update(message.AccountData);
        }

        public void Dispose()
        {
            _messageDispatcher.Unsubscribe<InitializeAccountDataMessage>(OnInitializeAccount);
            _messageDispatcher.Unsubscribe<UpdateAccountDataMessage>(OnUpdateAccount);
        }
    }
}
