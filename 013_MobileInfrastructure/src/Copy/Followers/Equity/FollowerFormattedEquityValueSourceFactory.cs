/*
 * Creates a formatted equity value source for a follower. It hands each source the follower
 * together with the shared equity source factory, parent accounts repository and money formatter.
 * The factory holds only those three injected collaborators and no per-follower state, so a single
 * exported instance serves every caller.
 */
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Infrastructure.Copy.Followers.Equity {
    [Export(InstanceKind.Single, "Copy", typeof(IFollowerFormattedEquityValueSourceFactory))]
    [SuppressMessage("ReSharper", "SA1649")]
    [SuppressMessage("ReSharper", "StyleCop.SA1649")]
    [SuppressMessage("ReSharper", "SA1402")]
    public class FollowerFormattedEquityValueSourceFactory
        : IFollowerFormattedEquityValueSourceFactory {
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IParentAccountsRepository _parentAccountsRepository;

        public FollowerFormattedEquityValueSourceFactory(
            IParentAccountsRepository parentAccountsRepository,
            IMoneyFormatter moneyFormatter,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory) {
            _parentAccountsRepository = parentAccountsRepository;
            _moneyFormatter = moneyFormatter;
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
        }

        /// <summary>
        /// Builds a new source on every call with nothing cached, so two calls for the same
        /// follower return two separate sources.
        /// </summary>
        public IFollowerFormattedEquityValueSource Create(IFollower follower) {
            return new FollowerFormattedEquityValueSource(
                follower,
                _followerEquityValueSourceFactory,
                _parentAccountsRepository,
                _moneyFormatter);
        }
    }
}
