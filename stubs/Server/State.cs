using System.Security.Cryptography;

namespace Server
{
    /// <summary>
    /// What changes while the stand-in runs: the users (those of the data and those who sign up), the accounts and
    /// their balances, the hub's sign-in tokens and the one-use tokens that open a trading account. Kept in memory;
    /// every call takes the one lock, as connections run on threads of their own.
    /// </summary>
    public sealed partial class State
    {
        private readonly object _lock = new();
        private readonly List<User> _users;
        private readonly List<Account> _accounts;
        private readonly Dictionary<string, long> _authTokens = new(StringComparer.Ordinal);
        private readonly Dictionary<string, long> _tradingTokens = new(StringComparer.Ordinal);
        private readonly Dictionary<long, int> _openSessions = new();

        public State(Data data)
        {
            Data = data;
            _users = data.Users.ToList();
            _accounts = data.Accounts.ToList();
            data.PriceAlerts.ForEach(a => AddPriceAlert(a));
            data.FeedFilters.ForEach(SeedFeedFilter);
        }

        public Data Data { get; }

        public static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();

        public User FindUserByEmail(string email)
        {
            lock (_lock)
            {
                return _users.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>The user whose e-mail or nickname is <paramref name="login"/>.</summary>
        public User FindUserByLogin(string login)
        {
            lock (_lock)
            {
                return FindUserByEmail(login)
                       ?? _users.FirstOrDefault(u => string.Equals(u.Nickname, login?.Trim(), StringComparison.OrdinalIgnoreCase));
            }
        }

        public User FindUserBySocialToken(string provider, string token)
        {
            lock (_lock)
            {
                return _users.FirstOrDefault(u => u.SocialTokens != null
                                                  && u.SocialTokens.TryGetValue(provider, out var known)
                                                  && known == token);
            }
        }

        public User AddUser(string email, string password, string language)
        {
            lock (_lock)
            {
                var user = new User
                {
                    UserId = _users.Select(u => u.UserId).DefaultIfEmpty(1000).Max() + 1,
                    Email = email.Trim(),
                    Nickname = email.Trim().Split('@')[0],
                    Password = password,
                    PreferredLanguage = language,
                    Created = DateTime.UtcNow,
                    EulaAccepted = false
                };
                _users.Add(user);
                return user;
            }
        }

        /// <summary>A new sign-in token for the user.</summary>
        public string IssueAuthToken(User user)
        {
            lock (_lock)
            {
                var token = NewToken();
                _authTokens[token] = user.UserId;
                return token;
            }
        }

        /// <summary>The user a sign-in token belongs to; null for a token never issued or revoked.</summary>
        public User FindUserByAuthToken(string token)
        {
            lock (_lock)
            {
                return token != null && _authTokens.TryGetValue(token, out var userId)
                    ? _users.FirstOrDefault(u => u.UserId == userId)
                    : null;
            }
        }

        public void RevokeAuthToken(string token)
        {
            lock (_lock)
            {
                if (token != null)
                {
                    _authTokens.Remove(token);
                }
            }
        }

        public Account[] AccountsOf(User user)
        {
            lock (_lock)
            {
                return _accounts.Where(a => a.UserId == user.UserId).ToArray();
            }
        }

        public Account FindAccountByLogin(long login)
        {
            lock (_lock)
            {
                return _accounts.FirstOrDefault(a => a.Login == login);
            }
        }

        /// <summary>A one-use token that opens the account on the trading server.</summary>
        public string IssueTradingToken(Account account)
        {
            lock (_lock)
            {
                var token = NewToken();
                _tradingTokens[token] = account.Login;
                return token;
            }
        }

        /// <summary>Uses up a trading token: the account it opens when it was issued for that login, else null.</summary>
        public Account TakeTradingToken(string token, long login)
        {
            lock (_lock)
            {
                if (token == null || !_tradingTokens.TryGetValue(token, out var tokenLogin) || tokenLogin != login)
                {
                    return null;
                }
                _tradingTokens.Remove(token);
                return _accounts.FirstOrDefault(a => a.Login == login);
            }
        }

        /// <summary>Raised (outside the lock) when an account changes: opened or closed on the trading server.</summary>
        public event Action<Account> AccountChanged;

        /// <summary>Whether a trading connection has the account open now.</summary>
        public bool IsOnline(long login)
        {
            lock (_lock)
            {
                return _openSessions.GetValueOrDefault(login) > 0;
            }
        }

        /// <summary>A trading connection opened (+1) or closed (-1) the account.</summary>
        public void CountSession(Account account, int change)
        {
            bool wasOnline, isOnline;
            lock (_lock)
            {
                var count = _openSessions.GetValueOrDefault(account.Login);
                wasOnline = count > 0;
                _openSessions[account.Login] = Math.Max(0, count + change);
                isOnline = _openSessions[account.Login] > 0;
            }
            if (wasOnline != isOnline)
            {
                AccountChanged?.Invoke(account);
            }
        }

        public Group GroupOf(Account account) =>
            Data.Groups.FirstOrDefault(g => g.GroupId == account.GroupId) ?? new Group { GroupId = account.GroupId };

        public Asset AssetNamed(string name) => Data.Assets.FirstOrDefault(a => a.Name == name);
    }
}
