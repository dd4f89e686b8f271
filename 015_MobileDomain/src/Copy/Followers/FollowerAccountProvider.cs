/*
 * Exposes the copy trading account that belongs to one follower and reports ready only when the
 * copy accounts repository is ready and holds an account matching that follower. Changes to the
 * repository's ready flag and to its account list both recompute readiness, and Dispose removes
 * those handlers.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.Copy.Followers
{
    [Export(InstanceKind.PerDependency, typeof(IFollowerAccountProvider))]
    public class FollowerAccountProvider : ReadyStatusProviderBase, IFollowerAccountProvider
    {
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly IFollower _follower;

        public FollowerAccountProvider(IFollower follower, ICopyAccountsRepository copyAccountsRepository) : base(ThreadKind.Main)
        {
            _follower = follower;
            _copyAccountsRepository = copyAccountsRepository;

            _copyAccountsRepository.IsReadyChanged += UpdateIsReady;
            _copyAccountsRepository.Accounts.Changed += UpdateIsReady;
            // Sets the initial readiness, because the handlers above fire only on later changes.
            UpdateIsReady();
        }

        /// <summary>
        /// Single throws when no account or more than one account matches, so read this only while
        /// ready or through GetAsync.
        /// </summary>
        public ICIdTraderAccount Account => _copyAccountsRepository.Accounts.Single(a => a.IsTraderAccountFor(_follower));

        public async Task<ICIdTraderAccount> GetAsync(IPublicCancellationToken cancellationToken)
        {
            // Waits until a matching account exists before reading Account.
            await this.ReadyAsync(cancellationToken);
            return Account;
        }

        private void UpdateIsReady() => IsReady = CalculateIsReady();

        private bool CalculateIsReady() => _copyAccountsRepository.IsReady && _copyAccountsRepository.Accounts.Any(a => a.IsTraderAccountFor(_follower));

        public void Dispose()
        {
            _copyAccountsRepository.IsReadyChanged -= UpdateIsReady;
            _copyAccountsRepository.Accounts.Changed -= UpdateIsReady;
        }
    }
}
