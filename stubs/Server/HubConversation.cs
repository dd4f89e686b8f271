/*
 * Serves one connection's session, version, sign-in, sign-up, sign-out, interface-settings and
 * trading-account requests. The signed-in user and token are held in fields that the other partial
 * handlers check through SignedIn. Serve handles the messages it knows and otherwise offers the
 * message to the other Serve methods in turn until one returns true. Attach subscribes to State
 * events, and Detach unsubscribes them together with the market events. Password, social-token and
 * sign-up paths go through Begin, which issues a new token from State, while token sign-in keeps
 * the token the client sent.
 */
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using Core.Connection.Protobuf.CId.Messages;

namespace Server
{
    /// <summary>
    /// The CId hub (Proxy-Protocol uproxy-v1) and, with the copy messages too, the copy hub (uproxy-hub-v1): session id,
    /// version check, sign-in by password, token, Google/Facebook token and sign-up, sign-out, interface settings
    /// version, the user's trading accounts and the token that opens one of them on the trading server. Answers come
    /// from the data and the state; the client code each answer is read by is named in README.md.
    /// </summary>
    public sealed partial class HubConversation : Conversation
    {
        /// <summary>The code the client turns into its wrong-e-mail-or-password message (023 CIdAuthenticationErrorTranslator).</summary>
        public const string WrongCredentials = "INVALID_USER_ACCOUNT";
        /// <summary>A sign-in token the hub does not know (any more): the client forgets it and asks for a sign-in.</summary>
        public const string TokenNotValid = "CH_AUTHORIZATION_EXPIRED";
        public const string NotSignedIn = "CH_NOT_AUTHORIZED";

        private static readonly PayloadTypes HubTypes =
            new(PayloadTypes.CommonFamily, PayloadTypes.CIdFamily, PayloadTypes.BlotterFamily);
        private static readonly PayloadTypes CopyTypes =
            new(PayloadTypes.CommonFamily, PayloadTypes.CopyFamily, PayloadTypes.CIdFamily);

        private readonly bool _copy;
        private readonly string _sessionId = State.NewToken();
        private User _user;
        private string _authToken;

        public HubConversation(State state, Settings settings, bool copy) : base(state, settings)
        {
            _copy = copy;
        }

        public override string Kind => _copy ? "copy" : "hub";
        public override PayloadTypes PayloadTypes => _copy ? CopyTypes : HubTypes;

        public override void Attach(Connection connection)
        {
            base.Attach(connection);
            State.AccountChanged += OnAccountChanged;
            State.CloudChanged += OnCloudChanged;
            State.AccountAdded += OnAccountAdded;
            State.HistoryChanged += OnHistoryChanged;
            // The hub tells of a follower's trading account, the copy hub of the follower (State raises the account first).
            if (_copy) State.FollowerChanged += OnFollowerChanged; else State.FollowerAccountChanged += OnFollowerChanged;
        }

        public override void Detach()
        {
            State.AccountChanged -= OnAccountChanged;
            State.CloudChanged -= OnCloudChanged;
            State.AccountAdded -= OnAccountAdded;
            State.HistoryChanged -= OnHistoryChanged;
            State.FollowerChanged -= OnFollowerChanged;
            State.FollowerAccountChanged -= OnFollowerChanged;
            StopMarket();
        }

        protected override bool Serve(object message, string id)
        {
            switch (message)
            {
                case ProtoCHGetSessionIdReq:
                    Connection.Send(new ProtoCHGetSessionIdRes { SessionId = _sessionId, CHubId = Kind }, id);
                    return true;
                case ProtoCIDAllowedApplicationVersionReq version:
                    Connection.Send(version.ApplicationId == Settings.ApplicationId
                        ? new ProtoCIDAllowedApplicationVersionRes { ApplicationVersion = State.Data.AllowedApplicationVersion }
                        : Error("CH_APPLICATION_NOT_FOUND", $"Unknown application '{version.ApplicationId}'"), id);
                    return true;
                case ProtoCHAuthPellaroReq signIn:
                    SignIn(signIn, id);
                    return true;
                case ProtoCHPellaroTokenAuthReq tokenSignIn:
                    SignInWithToken(tokenSignIn, id);
                    return true;
                case ProtoCHSocialAuthPellaroReq social:
                    SignInWithSocialToken(social, id);
                    return true;
                case ProtoCHCreatePellaroReq signUp:
                    SignUp(signUp, id);
                    return true;
                case ProtoCHRevokePellaroAuthTokenReq:
                    State.RevokeAuthToken(_authToken);
                    Connection.Log($"signed out {_user?.Email}");
                    _user = null;
                    _authToken = null;
                    Connection.Send(new ProtoCHRevokePellaroAuthTokenRes(), id);
                    return true;
                case ProtoCIDGuiSettingsVersionReq or ProtoCIDGetGuiSettingsReq when ServeKycSettings(message, id):
                    return true;
                case ProtoCIDGuiSettingsVersionReq:
                    Connection.Send(new ProtoCIDGuiSettingsVersionRes { CurrentVersion = State.Data.GuiSettingsVersion }, id);
                    return true;
                case ProtoCIDGetGuiSettingsReq:
                    // The broker's interface settings: the data's document, zlib-compressed as 023 GuiSettingsTranslator reads it.
                    using (var zipped = new MemoryStream())
                    {
                        using (var zlib = new ZLibStream(zipped, CompressionLevel.Optimal))
                        {
                            zlib.Write(Encoding.UTF8.GetBytes(State.Data.GuiSettings.ToString(Newtonsoft.Json.Formatting.None)));
                        }
                        Connection.Send(new ProtoCIDGetGuiSettingsRes { CurrentVersion = State.Data.GuiSettingsVersion, Settings = zipped.ToArray() }, id);
                    }
                    return true;
                case ProtoCHPellaroTraderAccountListReq:
                    if (SignedIn(id))
                    {
                        var response = new ProtoCHPellaroTraderAccountListRes();
                        response.PellaroTraderAccount.AddRange(State.AccountsOf(_user).Select(ToProto).Concat(FollowerAccounts(_user)));
                        Connection.Send(response, id);
                    }
                    return true;
                case ProtoCHGetTraderAccountAuthTokenReq tokenRequest:
                    if (SignedIn(id))
                    {
                        var account = State.AccountsOf(_user).FirstOrDefault(a => a.Id == tokenRequest.PellaroTraderAccountId);
                        Connection.Send(account == null
                            ? Error("CH_TRADER_ACCOUNT_NOT_FOUND", $"No trading account {tokenRequest.PellaroTraderAccountId} for this user")
                            : new ProtoCHGetTraderAccountAuthTokenRes { AuthToken = State.IssueTradingToken(account) }, id);
                    }
                    return true;
                default:
                    return ServeSignIn(message, id) || ServeAccounts(message, id) || ServeWatchlists(message, id)
                           || ServeMarket(message, id) || ServeEvents(message, id) || ServeCopy(message, id)
                           || ServeChartsMore(message, id) || ServeKyc(message, id);
            }
        }

        /// <summary>Tells a signed-in user's connection that one of the user's accounts changed.</summary>
        private void OnAccountChanged(Account account)
        {
            var user = _user;
            if (user != null && account.UserId == user.UserId)
            {
                Connection.Send(new ProtoCHTraderAccountUpdateEvent
                {
                    Action = ProtoCHTraderAccountUpdateAction.Modified,
                    PellaroTraderAccount = ToProto(account)
                });
            }
        }

        private void SignIn(ProtoCHAuthPellaroReq request, string id)
        {
            var user = State.FindUserByLogin(request.Login);
            if (user == null || user.Password == null || user.Password != request.Password)
            {
                Connection.Log($"refused sign-in of '{request.Login}': {(user == null ? "no such user" : "wrong password")}");
                Connection.Send(Error(WrongCredentials, "Wrong e-mail or password"), id);
                return;
            }
            var token = Begin(user);
            Connection.Send(new ProtoCHAuthPellaroRes
            {
                Profile = Profile(user, token),
                AuthToken = token,
                OneTimeAuthToken = State.NewToken(),
                ReconnectToken = State.NewToken()
            }, id);
        }

        private void SignInWithToken(ProtoCHPellaroTokenAuthReq request, string id)
        {
            var user = State.FindUserByAuthToken(request.AuthToken);
            if (user == null)
            {
                Connection.Send(Error(TokenNotValid, "The sign-in token is not known"), id);
                return;
            }
            _user = user;
            _authToken = request.AuthToken;
            Connection.Log($"signed in {user.Email} with a token");
            Connection.Send(new ProtoCHPellaroTokenAuthRes
            {
                Profile = Profile(user, request.AuthToken),
                AuthToken = request.AuthToken,
                OneTimeAuthToken = State.NewToken(),
                ReconnectToken = State.NewToken()
            }, id);
        }

        private void SignInWithSocialToken(ProtoCHSocialAuthPellaroReq request, string id)
        {
            var provider = request.Provider.ToString();
            var user = State.FindUserBySocialToken(provider, request.AccessToken);
            if (user == null)
            {
                Connection.Send(Error(WrongCredentials, $"The {provider} token is not known"), id);
                return;
            }
            var token = Begin(user);
            Connection.Send(new ProtoCHSocialAuthPellaroRes { Profile = Profile(user, token), NewlyCreated = false }, id);
        }

        private void SignUp(ProtoCHCreatePellaroReq request, string id)
        {
            var email = request.Email?.Trim() ?? "";
            if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            {
                Connection.Send(Error("CH_EMAIL_INVALID", "The e-mail address is not valid"), id);
                return;
            }
            if (State.FindUserByEmail(email) != null)
            {
                Connection.Send(Error("CH_EMAIL_ALREADY_EXISTS", "A user with this e-mail exists"), id);
                return;
            }
            if ((request.Password ?? "").Length < 6)
            {
                Connection.Send(Error("CH_PASSWORD_INVALID", "The password needs at least 6 characters"), id);
                return;
            }
            var user = State.AddUser(email, request.Password, request.PreferredLanguage);
            var token = Begin(user);
            Connection.Send(new ProtoCHCreatePellaroRes
            {
                Profile = Profile(user, token),
                AuthToken = token,
                ReconnectToken = State.NewToken()
            }, id);
        }

        private string Begin(User user)
        {
            _user = user;
            _authToken = State.IssueAuthToken(user);
            Connection.Log($"signed in {user.Email}");
            return _authToken;
        }

        private bool SignedIn(string id)
        {
            if (_user != null)
            {
                return true;
            }
            Connection.Send(Error(NotSignedIn, "Sign in first"), id);
            return false;
        }

        private ProtoCHPellaroProfile Profile(User user, string token) => new()
        {
            UserId = user.UserId,
            Email = user.Email,
            Nickname = user.Nickname ?? "",
            AuthToken = token,
            PellaroStatus = State.IsEmailConfirmed(user) ? ProtoCHPellaroStatus.Confirmed : default,
            PreferredLanguage = user.PreferredLanguage ?? "en",
            UtcCreateTimestamp = Milliseconds(user.Created),
            UtcLastLoginTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
        };

        private ProtoCHPellaroTraderAccount ToProto(Account account)
        {
            var digits = State.AssetNamed(account.Currency)?.Digits ?? 2;
            return new ProtoCHPellaroTraderAccount
            {
                PellaroTraderAccountId = account.Id,
                TraderLogin = account.Login,
                PlantId = Settings.PlantId,
                Environment = account.Environment,
                AccountName = account.Name ?? "",
                Balance = Scaled(account.Balance, digits),
                MoneyDigits = (uint)digits,
                Online = State.IsOnline(account.Login),
                BrokerName = account.Broker ?? Settings.BrokerName,
                BrokerTitle = account.BrokerTitle ?? "",
                DepositCurrency = account.Currency,
                DepositCurrencyDigits = (uint)digits,
                Leverage = account.Leverage,
                Live = account.Live,
                TraderRegistrationTimestamp = Milliseconds(account.Registered),
                TraderAccountType = account.AccountType switch
                {
                    "netted" => ProtoCHTraderAccountType.NETTED,
                    "spread_betting" => ProtoCHTraderAccountType.SPREAD_BETTING,
                    _ => ProtoCHTraderAccountType.HEDGED
                },
                AccountStatus = ProtoCHPellaroTraderAccountStatus.ProtoCHPellaroTraderAccountActive,
                AccountAccessRights = ProtoCHTraderAccountAccessRights.FullAccess,
                TraderId = account.TraderId,
                IsHidden = State.IsHidden(account)
            };
        }
    }
}
