/*
 * Provides the deposit currency of the follower's parent account as a string value that is
 * invalidated whenever the follower, a parent account or the repository's readiness changes.
 * Reading Value looks up the parent account only while the repository is ready and caches each
 * non-null currency it finds. When a later lookup gives null, the cached currency is returned
 * instead. Dispose removes the three handlers added in the constructor.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowerCurrencyNameValueSource))]
    public class FollowerCurrencyNameValueSource : AbstractValueSource<string>, IFollowerCurrencyNameValueSource
    {
        #region Fields

        private readonly IFollower _follower;

        private readonly IParentAccountsRepository _parentAccountsRepository;

        /// <summary>
        /// Last non-null currency seen by Value. It stays null until the first successful lookup,
        /// so Value can return null before then.
        /// </summary>
        private string _latestNotNullValue;

        #endregion

        #region Ctor

        public FollowerCurrencyNameValueSource(
            IFollower follower,
            IParentAccountsRepository parentAccountsRepository) : base(ThreadKind.Main)
        {
            _follower = follower;
            _parentAccountsRepository = parentAccountsRepository;

            _follower.Updated += Invalidate;
            _parentAccountsRepository.AccountUpdated += Invalidate;
            _parentAccountsRepository.IsReadyChanged += Invalidate;
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Returns null while the repository is not ready, so FindParentAccount is only called on a
        /// ready repository.
        /// </summary>
        private ICIdTraderAccount ParentAccount
        {
            get
            {
                if (!_parentAccountsRepository.IsReady)
                {
                    return null;
                }

                return _parentAccountsRepository.FindParentAccount(_follower);
            }
        }

        #endregion

        #region AbstractValueSource implementation

        public override string Value
        {
            get
            {
                string parentAccountDepositCurrency = ParentAccount?.DepositCurrency;
                if (parentAccountDepositCurrency != null)
                {
                    _latestNotNullValue = parentAccountDepositCurrency;
                }

                // Example: a read while ready gives "USD", which is cached. A later read while the
                // repository is not ready finds null and still returns "USD".
                return parentAccountDepositCurrency ?? _latestNotNullValue;
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Unsubscribes the same three Invalidate handlers added in the constructor, so a disposed
        /// instance no longer reacts to follower or repository events.
        /// </summary>
        public void Dispose()
        {
            _follower.Updated -= Invalidate;
            _parentAccountsRepository.AccountUpdated -= Invalidate;
            _parentAccountsRepository.IsReadyChanged -= Invalidate;
        }

        #endregion
    }
}
