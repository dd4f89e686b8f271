namespace Server
{
    /// <summary>
    /// The copy hub's state: the followers (from the data and those created), each user's favourite strategies. A
    /// follower's funds come out of the user's trading account when copying starts or funds are added, and go back
    /// when funds are removed.
    /// </summary>
    public sealed partial class State
    {
        private List<CopyFollower> _followers;
        private readonly Dictionary<long, HashSet<long>> _favourites = new();

        /// <summary>Raised (outside the lock) when a follower is created or changes, after FollowerAccountChanged.</summary>
        public event Action<CopyFollower, bool> FollowerChanged;

        /// <summary>Raised first when a follower is created or changes: its own trading account (the hub's side).</summary>
        public event Action<CopyFollower, bool> FollowerAccountChanged;

        /// <summary>A server makes a new follower's trading account first and then follows with it: the app finds the
        /// follower's parent account through that account, so it must know the account when the follower comes.</summary>
        private static readonly TimeSpan FollowerAfterItsAccount = TimeSpan.FromMilliseconds(300);

        private List<CopyFollower> Followers => _followers ??= Data.CopyFollowers.ToList();

        public CopyProvider CopyProvider(long id) => Data.CopyProviders.FirstOrDefault(p => p.Id == id);

        public CopyFollower[] FollowersOf(long userId)
        {
            lock (_lock)
            {
                return Followers.Where(f => f.UserId == userId).ToArray();
            }
        }

        public CopyFollower FollowerOf(long userId, long followerId)
        {
            lock (_lock)
            {
                return Followers.FirstOrDefault(f => f.UserId == userId && f.Id == followerId);
            }
        }

        public CopyFollower FollowerByLogin(long login)
        {
            lock (_lock)
            {
                return Followers.FirstOrDefault(f => f.Login == login);
            }
        }

        public int ActiveFollowersOf(long providerId, bool live)
        {
            lock (_lock)
            {
                return Followers.Count(f => f.ProviderId == providerId && f.Active && (f.Environment == "live") == live);
            }
        }

        /// <summary>A new follower of the provider, its funds taken from the account; null with the reason when refused.</summary>
        public CopyFollower CreateFollower(User user, Account account, CopyProvider provider, decimal deposit, out string error)
        {
            CopyFollower follower;
            lock (_lock)
            {
                error = deposit < provider.MinInvestment ? "CH_INSUFFICIENT_FUNDS" :
                    deposit > account.Balance ? "CH_NOT_ENOUGH_MONEY" :
                    Followers.Any(f => f.UserId == user.UserId && f.ProviderId == provider.Id && f.ParentLogin == account.Login)
                        ? "CH_FOLLOWER_ALREADY_EXISTS" : null;
                if (error != null)
                {
                    return null;
                }
                var id = Followers.Select(f => f.Id).DefaultIfEmpty(700).Max() + 1;
                follower = new CopyFollower
                {
                    Id = id, UserId = user.UserId, ProviderId = provider.Id, ParentLogin = account.Login,
                    Login = 9000000 + id, Environment = account.Environment, Funds = deposit, Deposited = deposit,
                    Active = true, Started = DateTime.UtcNow
                };
                account.Balance -= deposit;
                Followers.Add(follower);
            }
            AccountChanged?.Invoke(account);
            RaiseFollowerChanged(follower, true);
            return follower;
        }

        /// <summary>Moves funds between the follower and the account it came from (positive: into the follower).</summary>
        public string MoveFollowerFunds(CopyFollower follower, decimal amount)
        {
            Account account;
            lock (_lock)
            {
                account = _accounts.FirstOrDefault(a => a.Login == follower.ParentLogin);
                if (account == null)
                {
                    return "CH_TRADER_ACCOUNT_NOT_FOUND";
                }
                if (amount <= 0 && -amount > follower.Funds || amount > 0 && amount > account.Balance)
                {
                    return "CH_NOT_ENOUGH_MONEY";
                }
                follower.Funds += amount;
                follower.Deposited += amount;
                account.Balance -= amount;
            }
            AccountChanged?.Invoke(account);
            RaiseFollowerChanged(follower, false);
            return null;
        }

        /// <summary>Applies a change to a follower under the lock and tells its user's copy connections.</summary>
        public void ChangeFollower(CopyFollower follower, Action<CopyFollower> change)
        {
            lock (_lock)
            {
                change(follower);
            }
            RaiseFollowerChanged(follower, false);
        }

        private void RaiseFollowerChanged(CopyFollower follower, bool created)
        {
            FollowerAccountChanged?.Invoke(follower, created);
            if (created)
            {
                Thread.Sleep(FollowerAfterItsAccount);
            }
            FollowerChanged?.Invoke(follower, created);
        }

        public long[] FavouritesOf(long userId)
        {
            lock (_lock)
            {
                return _favourites.TryGetValue(userId, out var set) ? set.ToArray() : Array.Empty<long>();
            }
        }

        public void SetFavourite(long userId, long providerId, bool favourite)
        {
            lock (_lock)
            {
                if (!_favourites.TryGetValue(userId, out var set))
                {
                    _favourites[userId] = set = new HashSet<long>();
                }
                if (favourite)
                {
                    set.Add(providerId);
                }
                else
                {
                    set.Remove(providerId);
                }
            }
        }
    }
}
