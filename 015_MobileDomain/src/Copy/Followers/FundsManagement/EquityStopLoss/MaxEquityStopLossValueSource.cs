/*
 * Gives the largest equity stop loss a follower can set: current equity minus one smallest unit of
 * the account currency. It runs on the main thread and reads two inner value sources.
 * RecreateEquityValueSourceIfPossible is called when the provider replaces its item or becomes
 * ready, and once at construction. Dispose removes both handlers before disposing the inner
 * sources.
 */
using System;
using Common.Domain.Application.Ready;
using Core.Container;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Repositories;
using Core.Framework.Extension.Threading;
using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public partial class MaxEquityStopLossValueSource : ValueSource<decimal?>, IMaxEquityStopLossValueSource
    {
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IRepositoryItemProvider<IFollower> _followerProvider;
        private IFollowerCurrencyDigitsValueSource _currencyDigitsValueSource;
        private IFollowerEquityValueSource _equityValueSource;

        public MaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory, IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory)
            : base(ThreadKind.Main)
        {
            _followerProvider = followerProvider;
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;

            _followerProvider.ItemReplaced += RecreateEquityValueSourceIfPossible;
            ((IReadyStatusProviderExtended)_followerProvider).Ready += RecreateEquityValueSourceIfPossible;

            RecreateEquityValueSourceIfPossible();
        }

        protected override decimal? CalculateValue()
        {
            var equity = _equityValueSource?.Value;
            // The step is 10 to the power of minus the digit count, so 2 digits give 0.01 and
            // equity 1000 yields 999.99. With no digits source the step is 1, and with no equity
            // the lifted subtraction returns null.
            var currencyDigits = (decimal)Math.Pow(10, checked(-(_currencyDigitsValueSource?.Value ?? 0)));

            return equity - currencyDigits;
        }

        public void Dispose()
        {
            ((IReadyStatusProviderExtended)_followerProvider).Ready -= RecreateEquityValueSourceIfPossible;
            _followerProvider.ItemReplaced -= RecreateEquityValueSourceIfPossible;

            DisposeFollowerEquityValueSource();
            DisposeFollowerCurrencyDigitsValueSource();
        }
    }
}
