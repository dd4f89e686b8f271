/*
 * Tests two copy-trading value sources, with hand-written fakes for every dependency.
 * MaxEquityStopLossValueSource builds an equity source and a currency-digits source for the
 * provider's current follower and rebuilds both when the follower is replaced. It reports equity
 * minus one unit of the last currency digit. StrategyAlreadyCopiedValueSource combines the
 * follower repository's ready state, the selected account and the detection service into true,
 * false or null.
 */
using System;
using System.Threading.Tasks;
using Client.Tests.Support;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Core.Container;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;
using Xunit;

namespace Client.Tests.MobileDomain
{
    public class CopyValueSourcesTests
    {
        [Fact]
        public void MaxEquityStopLoss_IsEquityLessOneCurrencyUnit_AndFollowsTheReplacedFollower()
        {
            var provider = new FollowerProvider();
            var equityFactory = new EquityFactory();
            var digitsFactory = new DigitsFactory();
            // The first Set only marks the provider ready; each later Set raises ItemReplaced,
            // which is what makes the value source swap its per-follower sources.
            provider.Set(Null<IFollower>());
            var source = new MaxEquityStopLossValueSource(provider, equityFactory, digitsFactory);

            // With the default 2 digits the smallest step is 0.01, so an equity of 250 gives
            // 249.99.
            equityFactory.Last.Set(250m);
            Assert.Equal(249.99m, source.Value);

            // A new follower gets new sources; the old ones are released and no longer count.
            var first = equityFactory.Last;
            // This second Set raises ItemReplaced, so the value source must dispose both sources
            // made for the first follower and ask each factory for new ones.
            provider.Set(Null<IFollower>());
            Assert.True(first.IsDisposed);
            Assert.True(digitsFactory.Created[0].IsDisposed);
            // Zero digits make the step 1, so equity 10 gives 9. Setting Digits raises no change,
            // so it is set before the equity Set whose Invalidate triggers the new value.
            digitsFactory.Created[1].Digits = 0;
            equityFactory.Last.Set(10m);
            Assert.Equal(9m, source.Value);

            // A change in the released first source must not reach the value, which shows the
            // value source no longer listens to it.
            first.Set(1000m);
            Assert.Equal(9m, source.Value);

            // Disposing the value source also releases the equity source of the current follower.
            source.Dispose();
            Assert.True(equityFactory.Last.IsDisposed);
        }

        [Fact]
        public void StrategyAlreadyCopied_UnknownUntilReady_ThenFollowsTheSelectedAccount()
        {
            var repository = new FollowerRepository();
            var accountProvider = new SelectedAccountProvider();
            var followed = Null<ICIdTraderAccount>();
            var detection = new Detection(followed);
            // Detection treats only this first fake account as already following the strategy.
            var source = new StrategyAlreadyCopiedValueSource(Null<IStrategyProvider>(), accountProvider, repository, detection);

            accountProvider.Select(followed);
            // The repository is not ready yet, so the answer is unknown even though the selected
            // account matches.
            Assert.Null(source.Value);

            repository.SetReady();
            // Once the repository is ready, the selected account is the followed one, so the value
            // is true.
            Assert.True(source.Value);

            // Detection compares references, so a new fake account never matches and the value is
            // false.
            accountProvider.Select(Null<ICIdTraderAccount>());
            Assert.False(source.Value);

            // No selected account gives null, not false.
            accountProvider.Select(null);
            Assert.Null(source.Value);

            source.Dispose();
        }

        /// <summary>
        /// Gets a fresh fake from Fake&lt;T&gt;; the tests use these only as distinct objects to
        /// pass on and compare by reference.
        /// </summary>
        private static T Null<T>() where T : class => Fake<T>.Create().Instance;

        /// <summary>
        /// An item provider the test drives by hand, with its readiness kept by
        /// ReadyStatusProviderBase.
        /// </summary>
        private sealed class FollowerProvider : ReadyStatusProviderBase, IRepositoryItemProvider<IFollower>
        {
            public IFollower Item { get; private set; }
            public long ItemId { get; set; }
            public event Action ItemUpdatedOrReplaced;
            public event Action ItemUpdated;
            public event Action ItemReplaced;

            public void Set(IFollower follower)
            {
                Item = follower;
                if (!IsReady)
                    IsReady = true;
                else
                    ItemReplaced?.Invoke();
            }

            public void Dispose() { }
        }

        /// <summary>
        /// Equity fake whose value is null until Set is called; Set reports the change through
        /// Invalidate, and IsDisposed records the release.
        /// </summary>
        private sealed class EquitySource : AbstractValueSource<decimal?>, IFollowerEquityValueSource
        {
            private decimal? _value;
            public bool IsDisposed { get; private set; }
            public override decimal? Value => _value;

            public void Set(decimal value)
            {
                _value = value;
                Invalidate();
            }

            public void Dispose() => IsDisposed = true;
        }

        /// <summary>
        /// Keeps only the newest source, which after a replacement belongs to the current follower.
        /// </summary>
        private sealed class EquityFactory : IFollowerEquityValueSourceFactory
        {
            public EquitySource Last { get; private set; }
            public IFollowerEquityValueSource Create(IFollower follower) => Last = new EquitySource();
        }

        private sealed class DigitsSource : AbstractValueSource<int>, IFollowerCurrencyDigitsValueSource
        {
            public bool IsDisposed { get; private set; }
            public int Digits { get; set; } = 2;
            public override int Value => Digits;
            public void Dispose() => IsDisposed = true;
        }

        /// <summary>
        /// Keeps every digits source in creation order, so the test can check that the first
        /// follower's source was disposed and can change the second one's digits.
        /// </summary>
        private sealed class DigitsFactory : IFactory<IFollower, IFollowerCurrencyDigitsValueSource>
        {
            public System.Collections.Generic.List<DigitsSource> Created { get; } = new();

            public IFollowerCurrencyDigitsValueSource Create(IFollower follower)
            {
                var source = new DigitsSource();
                Created.Add(source);
                return source;
            }
        }

        /// <summary>
        /// A repository with an empty follower list, used only for its ready flag; TryGetAsync
        /// always yields null.
        /// </summary>
        private sealed class FollowerRepository : ReadyStatusProviderBase, IFollowerRepository
        {
            private readonly RepositoryItemsCollection<IFollower> _followers = new RepositoryItemsCollection<IFollower>();
            public IRepositoryItems<IFollower> Followers => _followers;
            public Task<IFollower> TryGetAsync(long id) => Task.FromResult<IFollower>(null);
            public void SetReady() => IsReady = true;
        }

        /// <summary>
        /// Raises SelectedAccountChanged on every Select, including a repeat of the same account or
        /// null.
        /// </summary>
        private sealed class SelectedAccountProvider : ISelectedAccountProvider
        {
            public ICIdTraderAccount SelectedAccount { get; private set; }
            public event Action SelectedAccountChanged;

            public void Select(ICIdTraderAccount account)
            {
                SelectedAccount = account;
                SelectedAccountChanged?.Invoke();
            }
        }

        /// <summary>
        /// Reports the strategy as followed from an account only when that account is the exact
        /// instance given to the constructor, and never finds a follower object.
        /// </summary>
        private sealed class Detection : IStrategyFollowerDetectionService
        {
            private readonly ICIdTraderAccount _followedFrom;
            public Detection(ICIdTraderAccount followedFrom) => _followedFrom = followedFrom;
            public bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account) => ReferenceEquals(account, _followedFrom);
            public IFollower FindFollowerForStrategyProvider(IStrategyProvider provider, ICIdTraderAccount account) => null;
        }
    }
}
