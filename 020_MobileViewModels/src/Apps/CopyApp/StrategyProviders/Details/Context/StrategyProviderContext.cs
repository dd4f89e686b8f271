/*
 * Tracks one strategy provider by id. It forwards the current instance's Updated event as
 * StrategyProviderUpdated. Each time the filtered repository reports ready, it refetches the
 * provider by that id; on success it swaps in the new instance and raises StrategyProviderChanged.
 * Dispose detaches both subscriptions and cancels any fetch in flight.
 */
using System;
using System.Threading;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Statistic;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context
{
    public class StrategyProviderContext : IStrategyProviderContext
    {
        private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;
        private readonly CancellationToken _instanceCancellationToken;
        private readonly CancellationTokenSource _instanceCancellationTokenSource;
        /// <summary>
        /// Captured once, so later refetches target the same provider even after the instance is
        /// replaced.
        /// </summary>
        private readonly long _strategyProviderId;
        private IStrategyProvider _strategyProvider;

        public StrategyProviderContext(IStrategyProvider strategyProvider,
            IFilteredStrategyProviderRepository filteredStrategyProviderRepository)
        {
            _strategyProvider = strategyProvider;
            _strategyProviderId = strategyProvider.Id;
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;

            _instanceCancellationTokenSource = new CancellationTokenSource();
            _instanceCancellationToken = _instanceCancellationTokenSource.Token;

            _strategyProvider.Updated += RaiseStrategyProviderUpdated;

            _filteredStrategyProviderRepository.IsReadyChanged += OnFilteredStrategyProviderRepositoryIsReadyChanged;
        }

        public IStrategyProvider StrategyProvider
        {
            get => _strategyProvider;
            private set
            {
                // The same instance is ignored, so a refetch that returns the current object
                // raises no StrategyProviderChanged.
                if (_strategyProvider == value)
                {
                    return;
                }

                // The Updated subscription moves from the old instance to the new one, so only the
                // current provider forwards updates.
                _strategyProvider.Updated -= RaiseStrategyProviderUpdated;
                _strategyProvider = value;
                _strategyProvider.Updated += RaiseStrategyProviderUpdated;
                StrategyProviderChanged.Raise();
            }
        }

        public event Action StrategyProviderChanged;
        public event Action StrategyProviderUpdated;

        private void RaiseStrategyProviderUpdated()
        {
            StrategyProviderUpdated.Raise();
        }

        private async void OnFilteredStrategyProviderRepositoryIsReadyChanged()
        {
            // A change to not-ready is ignored; only becoming ready triggers a refetch.
            if (_filteredStrategyProviderRepository.IsNotReady())
            {
                return;
            }

            TryResult<IStrategyProvider?>? result = await _filteredStrategyProviderRepository
                .GetStrategyProviderOrNullAsync(_strategyProviderId, _instanceCancellationToken)
                .HandleCancellation();

            // A disposed context, or a null result, stops here without touching StrategyProvider.
            if (_instanceCancellationToken.IsCancellationRequested || result == null)
            {
                return;
            }

            // A failed fetch, or one that finds no provider, keeps the current instance.
            if (result is {IsSuccess: true, Value: { } newStrategyProvider})
            {
                StrategyProvider = newStrategyProvider;
            }
        }

        public void Dispose()
        {
            _filteredStrategyProviderRepository.IsReadyChanged -= OnFilteredStrategyProviderRepositoryIsReadyChanged;
            _strategyProvider.Updated -= RaiseStrategyProviderUpdated;
            _instanceCancellationTokenSource.CancelAndDispose();
        }
    }
}
