using Android.App;
using Android.Content;
using Android.OS;
using Java.Util.Concurrent;

namespace Android.Accounts
{
    /// <summary>
    /// The device's accounts and the auth tokens kept for them. A sign-in stand-in adds the account and its token
    /// (AddAccountExplicitly, SetAuthToken); GetAuthToken hands back that token, or fails when the account has none.
    /// </summary>
    public sealed class AccountManager : Java.Lang.Object
    {
        public const string KeyAccountName = "authAccount";
        public const string KeyAccountType = "accountType";
        public const string KeyAuthtoken = "authtoken";

        private readonly object _lock = new object();
        private readonly List<Account> _accounts = new List<Account>();
        private readonly Dictionary<(Account, string), string> _tokens = new Dictionary<(Account, string), string>();

        public static AccountManager Get(Context context) => (AccountManager)context.GetSystemService(Context.AccountService);

        public Account[] GetAccounts()
        {
            lock (_lock)
            {
                return _accounts.ToArray();
            }
        }

        public Account[] GetAccountsByType(string type)
        {
            lock (_lock)
            {
                return _accounts.Where(a => a.Type == type).ToArray();
            }
        }

        /// <summary>
        /// Password and userdata are dropped, unlike Android, which stores both with the account.
        /// </summary>
        public bool AddAccountExplicitly(Account account, string password, Bundle userdata)
        {
            lock (_lock)
            {
                if (_accounts.Contains(account))
                {
                    return false;
                }

                _accounts.Add(account);
                return true;
            }
        }

        public void SetAuthToken(Account account, string authTokenType, string authToken)
        {
            lock (_lock)
            {
                _tokens[(account, authTokenType)] = authToken;
            }
        }

        public string PeekAuthToken(Account account, string authTokenType)
        {
            lock (_lock)
            {
                return _tokens.TryGetValue((account, authTokenType), out var token) ? token : null;
            }
        }

        public void InvalidateAuthToken(string accountType, string authToken)
        {
            lock (_lock)
            {
                foreach (var key in _tokens.Where(p => p.Key.Item1.Type == accountType && p.Value == authToken).Select(p => p.Key).ToList())
                {
                    _tokens.Remove(key);
                }
            }
        }

        /// <summary>
        /// Options and activity are ignored and no authenticator is asked. With no stored token,
        /// the future throws AuthenticatorException, whereas Android would request a token from the
        /// account's authenticator.
        /// </summary>
        public IAccountManagerFuture GetAuthToken(Account account, string authTokenType, Bundle options, Activity activity, IAccountManagerCallback callback, Handler handler)
        {
            var token = PeekAuthToken(account, authTokenType);
            var future = new Future(() =>
            {
                if (token == null)
                {
                    throw new AuthenticatorException($"No auth token of type '{authTokenType}' for {account}.");
                }

                var result = new Bundle();
                result.PutString(KeyAccountName, account.Name);
                result.PutString(KeyAccountType, account.Type);
                result.PutString(KeyAuthtoken, token);
                return result;
            });
            if (callback != null)
            {
                new Handler(handler?.Looper ?? Looper.MainLooper).Post(() => callback.Run(future));
            }

            return future;
        }

        private sealed class Future : Java.Lang.Object, IAccountManagerFuture
        {
            private readonly Lazy<Bundle> _result;

            public Future(Func<Bundle> produce)
            {
                _result = new Lazy<Bundle>(produce);
            }

            public bool IsDone => true;

            public bool IsCancelled { get; private set; }

            public Java.Lang.Object Result => _result.Value;

            /// <summary>
            /// Only sets a flag, so Result is still produced afterwards, whereas Android's
            /// getResult throws OperationCanceledException for a cancelled request.
            /// </summary>
            public bool Cancel(bool mayInterruptIfRunning)
            {
                IsCancelled = true;
                return true;
            }

            public Java.Lang.Object GetResult(long timeout, TimeUnit unit) => Result;

            public Task<Java.Lang.Object> GetResultAsync(long timeout, TimeUnit unit) => Task.Run(() => Result);
        }
    }
}
