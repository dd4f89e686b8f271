/*
 * Shared single instance that holds the equity and currency-digits value source factories and
 * builds a MaxEquityStopLossValueSource for each follower provider it is given.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    [Export(InstanceKind.Single, typeof (IMaxEquityStopLossValueSourceFactory))]
    public class MaxEquityStopLossValueSourceFactory : IMaxEquityStopLossValueSourceFactory
    {
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;

        public MaxEquityStopLossValueSourceFactory(IFollowerEquityValueSourceFactory followerEquityValueSourceFactory, IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory)
        {
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
        }

        /// <summary>
        /// Each call returns a new instance that subscribes to the provider's events in its
        /// constructor. Only its Dispose removes those handlers, so the provider keeps a reference
        /// to it until it is disposed.
        /// </summary>
        public IMaxEquityStopLossValueSource Create(IRepositoryItemProvider<IFollower> followerProvider)
        {
            return new MaxEquityStopLossValueSource(followerProvider, _followerEquityValueSourceFactory, _followerCurrencyDigitsValueSourceFactory);
        }
    }
}
