/*
 * Exposes the linked accounts of all brokers to the copy feature. It keeps their balances current
 * from trading execution events pushed by the copy communicator. Readiness is delegated to the
 * accounts repository through the base wrapper. The event callback is registered in the
 * constructor, and Dispose disposes that subscription before the base.
 */
namespace Mobile.Domain.Copy.Followers.Account
{
    using Core.Connection.Protobuf.Common.Extensions;
    using Core.Connection.Protobuf.JavaMirror.Messages;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Core.Framework.Extension.Connection;
    using Core.Framework.Extension.Extensions;
    using Common.Domain.CId.Account;
    using Common.Domain.Application.Ready;
    using Common.Domain.Extensions;
    using Common.Domain.Repositories.Account;
    using System;
    using System.Linq;

    [Export(InstanceKind.Single, "Copy", typeof(ICopyAccountsRepository))]
    public class CopyAccountsRepository : ReadyStatusWrapper, ICopyAccountsRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyAccountsRepository));

        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        private readonly IDisposable _tradingExecutionEventSubscription;

        public CopyAccountsRepository(
            IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
            ICopyCommunicator copyCommunicator)
            : base(accountsFromAllBrokersRepository)
        {
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            // The returned handle is the only way to stop the callback, so it is kept for Dispose.
            _tradingExecutionEventSubscription = copyCommunicator.RegisterCallback<ProtoJMTradingExecutionEvent>(OnTradingExecutionEventReceived);
        }

        public Common.Domain.Repositories.Collections.IRepositoryItems<ICIdTraderAccount> Accounts
        {
            get { return _accountsFromAllBrokersRepository.AllLinkedAccounts; }
        }

        public void RequestBalanceUpdating()
        {
            _accountsFromAllBrokersRepository.RequestBalanceUpdating();
        }

        private void OnTradingExecutionEventReceived(ProtoJMTradingExecutionEvent @event, string cmdId)
        {
            _logger.Info($"TraderLogin: {@event.TraderLogin}. EventType: {@event.EventType}");

            // The account is matched by trader login alone. When several accounts share a login,
            // FirstOrDefault takes the first.
            ICIdTraderAccount accout = Accounts.FirstOrDefault(account => account.TraderLogin == @event.TraderLogin);
            if (accout == null)
            {
                // An unknown login is logged together with every current login, joined by commas,
                // and the event is then ignored.
                _logger.Warn($"ProtoJMTradingExecutionEvent received for non-existing account ({@event.TraderLogin}). Current accounts: {Accounts.Select(a => a.TraderLogin).JoinToString(", ")}");
                return;
            }

            // Event types other than Deal and DepositWithdrawal match no case and change nothing.
            switch (@event.EventType)
            {
                case ProtoCHTradingExecutionEventType.Deal:
                {
                    ProtoCHPositionCloseDetails positionCloseDetails = @event.Deal.PositionCloseDetails;
                    // A deal updates the balance only when it has close details with a balance
                    // version. Other deals leave the balance as it is.
                    if (positionCloseDetails != null && positionCloseDetails.BalanceVersionSpecified)
                    {
                        // The raw balance is converted with the message's money precision and
                        // passed, together with its version, to UpdateBalanceIfNeeded.
                        accout.UpdateBalanceIfNeeded(positionCloseDetails.ToMoneyWithPrecision(positionCloseDetails.Balance), positionCloseDetails.BalanceVersion);
                    }
                    break;
                }
				
                case ProtoCHTradingExecutionEventType.DepositWithdrawal:
                {
                    ProtoCHDepositWithdraw depositWithdraw = @event.DepositWithdraw;
                    // Unlike deals, deposits and withdrawals are applied without checking that a
                    // balance version is present.
                    decimal balanceDecimal = depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Balance);
                    accout.UpdateBalanceIfNeeded(balanceDecimal, depositWithdraw.BalanceVersion);
                    break;
                }
            }
        }

        public override void Dispose()
        {
            _tradingExecutionEventSubscription.Dispose();
            base.Dispose();
        }
    }
}
