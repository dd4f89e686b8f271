/*
 * Supplies the number of decimal digits for the follower's deposit currency, taken from the
 * follower's parent account. Follower updates, parent account updates and repository readiness
 * changes each invalidate the value so that it is read again; Dispose removes those handlers.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Domain.Copy.Followers
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowerCurrencyDigitsValueSource))]
    public class FollowerCurrencyDigitsValueSource : AbstractValueSource<int>, IFollowerCurrencyDigitsValueSource
    {
        private readonly IFollower _follower;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        /// <summary>
        /// Digits read the last time a parent account was found, kept for when the account later
        /// cannot be found.
        /// </summary>
        private int? _latestValue;

        public FollowerCurrencyDigitsValueSource(IFollower follower, IParentAccountsRepository parentAccountsRepository) : base(ThreadKind.Main)
        {
            _follower = follower;
            _parentAccountsRepository = parentAccountsRepository;

            _follower.Updated += Invalidate;
            _parentAccountsRepository.AccountUpdated += Invalidate;
            _parentAccountsRepository.IsReadyChanged += Invalidate;
        }

        public override int Value
        {
            get
            {
                // Example: digits 3 were read earlier and the repository then turns not ready, so
                // 3 is returned; with no earlier read, the result is 2.
                if (ParentAccount == null && _latestValue.HasValue)
                    return _latestValue.Value;

                if (ParentAccount == null)
                    return 2;

                _latestValue = ParentAccount.DepositCurrencyDigits;
                return _latestValue.Value;
            }
        }

        /// <summary>
        /// Null while the repository is not ready, without calling FindParentAccount.
        /// </summary>
        private Common.Domain.CId.Account.ICIdTraderAccount? ParentAccount => _parentAccountsRepository.IsReady ? _parentAccountsRepository.FindParentAccount(_follower) : null;

        public void Dispose()
        {
            _follower.Updated -= Invalidate;
            _parentAccountsRepository.IsReadyChanged -= Invalidate;
            _parentAccountsRepository.AccountUpdated -= Invalidate;
        }
    }
}
