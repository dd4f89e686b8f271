/*
 * Answers the messages of one trading connection, and each reply goes back under the request's id.
 * Pings, server time and version are answered at any point. Sign-in opens an account by a token or
 * by the login's password, and a refusal sends an error and closes the connection. Other requests
 * with an id are refused while no account is open; the rest pass in turn to the symbol, order,
 * history, chart, market and fund handlers until one returns true. The open account is kept in
 * _account, and SetAccount keeps the shared State's session count in step by subtracting one for
 * the old account and adding one for the new.
 */
using System.Security.Cryptography;
using System.Text;
using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>
    /// The trading server (Proxy-Protocol cserver-proxy-v1; also the latency probe): the account opens with the
    /// hub's one-use token (ProtoTraderAuthTokenReq) or its trading password (ProtoTraderAuthReq), then account,
    /// group, traded volumes, server time and version, proxy pings and logout. A refused sign-in gets a ProtoErrorRes
    /// and the connection is closed, as the client then gives up on this endpoint.
    /// </summary>
    public sealed partial class TradingConversation : Conversation
    {
        public const string NotAuthorized = "ProtoOAAccountNotAuthorized";
        public const string TokenNotValid = "CH_ACCESS_TOKEN_INVALID";

        private static readonly PayloadTypes TradingTypes = new(PayloadTypes.CommonFamily, PayloadTypes.TradingFamily);

        private Account _account;

        public TradingConversation(State state, Settings settings) : base(state, settings)
        {
        }

        public override string Kind => "trading";
        public override PayloadTypes PayloadTypes => TradingTypes;

        public override void Detach()
        {
            SetAccount(null);
            StopQuotes();
            StopDepth();
            StopTrades();
        }

        protected override bool Serve(object message, string id)
        {
            switch (message)
            {
                case ProtoProxyPingReq:
                    Connection.Send(new ProtoProxyPingRes(), id);
                    return true;
                case ProtoServerTimeReq:
                    Connection.Send(new ProtoServerTimeRes { TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }, id);
                    return true;
                case ProtoVersionReq:
                    Connection.Send(new ProtoVersionRes { Version = State.Data.ServerVersion }, id);
                    return true;
                case ProtoTraderAuthTokenReq tokenAuth:
                    Open(State.TakeTradingToken(tokenAuth.Token, tokenAuth.Login), tokenAuth.Login, "token",
                        account => new ProtoTraderAuthTokenRes { Environment = account.Environment }, id);
                    return true;
                case ProtoTraderAuthReq passwordAuth:
                    var candidate = State.FindAccountByLogin(passwordAuth.Login);
                    var matches = candidate?.Password != null && string.Equals(Md5(candidate.Password), passwordAuth.PasswordHash, StringComparison.OrdinalIgnoreCase);
                    Open(matches ? candidate : null, passwordAuth.Login, "password",
                        account => new ProtoTraderAuthRes { Environment = account.Environment, TemporaryPassword = false }, id);
                    return true;
                case ProtoTraderLogoutReq:
                    Connection.Log($"logged out {_account?.Login}");
                    SetAccount(null);
                    Connection.Close();
                    return true;
                case ProtoReadyAccountReq:
                    if (Authorized(id))
                    {
                        Connection.Send(new ProtoReadyAccountRes { Trader = Trader(_account) }, id);
                    }
                    return true;
                case ProtoReadyGroupReq:
                    if (Authorized(id))
                    {
                        var group = State.GroupOf(_account);
                        Connection.Send(new ProtoReadyGroupRes
                        {
                            Group = new ProtoGroup
                            {
                                GroupId = group.GroupId,
                                MarginStopout = group.MarginStopout,
                                PriceStreamId = group.PriceStreamId,
                                IsDealingDesk = group.IsDealingDesk
                            }
                        }, id);
                    }
                    return true;
                case ProtoTraderTradedVolumesReq:
                    if (Authorized(id))
                    {
                        // Volumes follow from the account's deals; the stand-in has made none for it yet.
                        Connection.Send(new ProtoTraderTradedVolumesRes { CurrentVolume = 0, PreviousVolume = 0 }, id);
                    }
                    return true;
                default:
                    if (_account == null && id != null)
                    {
                        Connection.Send(Error(NotAuthorized, "Open a trading account first"), id);
                        return true;
                    }
                    return ServeSymbols(message, id) || ServeOrders(message, id) || ServeHistory(message, id)
                           || ServeCharts(message, id) || ServeMarket(message, id) || ServeFunds(message, id);
            }
        }

        private void Open(Account account, long login, string how, Func<Account, object> response, string id)
        {
            if (account == null)
            {
                Connection.Log($"refused account {login} ({how})");
                Connection.Send(Error(TokenNotValid, $"Account {login} cannot be opened with this {how}"), id);
                Connection.Close();
                return;
            }
            SetAccount(account);
            Connection.Log($"opened account {login} ({how}, {account.Environment})");
            Connection.Send(response(account), id);
        }

        private void SetAccount(Account account)
        {
            var previous = _account;
            _account = account;
            if (previous != null)
            {
                State.CountSession(previous, -1);
            }
            if (account != null)
            {
                State.CountSession(account, +1);
            }
        }

        private bool Authorized(string id)
        {
            if (_account != null)
            {
                return true;
            }
            Connection.Send(Error(NotAuthorized, "Open a trading account first"), id);
            return false;
        }

        private ProtoTrader Trader(Account account)
        {
            var asset = State.AssetNamed(account.Currency);
            var digits = asset?.Digits ?? 2;
            var user = State.Data.Users.FirstOrDefault(u => u.UserId == account.UserId);
            var trader = new ProtoTrader
            {
                TraderId = account.TraderId,
                Login = account.Login,
                GroupId = account.GroupId,
                Balance = Scaled(account.Balance, digits),
                BalanceVersion = State.BalanceVersionOf(account),
                DepositAssetId = asset?.AssetId ?? 0,
                LeverageInCents = account.Leverage * 100L,
                MaxLeverage = account.MaxLeverage * 100L,
                AccountType = account.AccountType switch
                {
                    "netted" => ProtoAccountType.NETTED,
                    "spread_betting" => ProtoAccountType.SPREAD_BETTING,
                    _ => ProtoAccountType.HEDGED
                },
                AccessRights = ProtoAccessRights.FULL_ACCESS,
                RegistrationTimestamp = Milliseconds(account.Registered),
                Name = account.FirstName ?? "",
                LastName = account.LastName ?? "",
                Email = user?.Email ?? "",
                Phone = account.Phone ?? "",
                CountryId = account.CountryId,
                MoneyDigits = (uint)digits,
                SendOwnStatement = State.SendsStatements(account.Login)
            };
            if (State.HistoryOf(account).Bonuses.LastOrDefault() is { } bonus)
            {
                trader.ManagerBonus = Scaled(bonus.BonusAfter, digits);
            }
            return trader;
        }

        private static string Md5(string text) =>
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }
}
