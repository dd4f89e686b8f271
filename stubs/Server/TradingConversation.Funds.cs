/*
 * Handles only the trader's own deposit or withdrawal. The amount is scaled down by the currency
 * asset's digits, or by two when that asset is unknown. The change is refused unless the account
 * is demo and the balance stays non-negative; otherwise it is recorded and announced.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    public sealed partial class TradingConversation
    {
        private bool ServeFunds(object message, string id)
        {
            switch (message)
            {
                case ProtoChangeBalanceByTraderReq change:
                    ChangeBalanceByTrader(change, id);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>A demo account's own deposit or withdrawal: the balance moves, the transfer goes into the history.</summary>
        private void ChangeBalanceByTrader(ProtoChangeBalanceByTraderReq change, string id)
        {
            var account = _account;
            var digits = State.AssetNamed(account.Currency)?.Digits ?? 2;
            var amount = change.Amount / (decimal)Math.Pow(10, digits);
            var delta = change.Type == ProtoChangeBalanceType.WithdrawnCash ? -amount : amount;
            if (account.Environment != "demo")
            {
                Connection.Send(Error("ACCESS_DENIED", "Only a demo account changes its own balance"), id);
                return;
            }
            if (amount <= 0 || account.Balance + delta < 0)
            {
                Connection.Send(Error("NOT_ENOUGH_MONEY", $"Cannot move the balance {account.Balance} by {delta}"), id);
                return;
            }
            var (balance, _) = State.ChangeBalance(account, delta);
            State.AddTransfer(account, delta, balance, change.ExternalNote);
            Connection.Log($"balance of {account.Login} moved by {delta} to {balance}");
            Connection.Send(new ProtoChangeBalanceByTraderRes(), id);
            Connection.Send(new ProtoTraderUpdatedEvent { Trader = Trader(account) });
        }
    }
}
