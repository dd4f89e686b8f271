/*
 * For each registered position, this keeps a spot-values source, a quote subscription for the
 * position's symbol and a link to its defer exchanger. It raises RecalculationNeeded whenever the
 * position, its source or its exchanger signals a change. Add wires these hooks, then subscribes
 * to quotes. Remove undoes the same steps and disposes the source. GetSpotValuesForPosition serves
 * the current values to the recalculation service. The three dictionaries are filled together in
 * Add and emptied together in Remove, so a position is in all of them or in none.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    /// <summary>
    /// Single (created by the Single PositionRecalculationService), holding per-position calculation sources, quote
    /// subscriptions and exchanger mappings.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IRecalculatedPositionsStorage))]
    public class RecalculatedPositionsStorage : IRecalculatedPositionsStorage, IDeferExchangerChangedListener
    {
        /// <summary>
        /// Reverse map from exchanger to position, used by OnDeferExchangerChanged; two positions
        /// sharing one exchanger would make Add throw ArgumentException, since Dictionary.Add
        /// rejects duplicate keys.
        /// </summary>
        private readonly Dictionary<IDeferExchanger, IPosition> _positionsByExchangersDictionary = new Dictionary<IDeferExchanger, IPosition>();
        private readonly Dictionary<IPosition, ValueSourceWithInstance<IPositionCalculatedValues>> _spotValuesValueSourcesDictionary = new Dictionary<IPosition, ValueSourceWithInstance<IPositionCalculatedValues>>();
        private readonly Dictionary<IPosition, ISubscription> _subscriptionsDictionary = new Dictionary<IPosition, ISubscription>();
        private readonly IPositionSpotValuesValueSourceFactory _positionSpotValuesValueSourceFactory;
        private readonly Lazy<ISpotQuoteSubscriptionManager> _spotQuoteSubscriptionManager;

        public event Action<IPosition> RecalculationNeeded;

        public RecalculatedPositionsStorage(IPositionSpotValuesValueSourceFactory positionSpotValuesValueSourceFactory, Lazy<ISpotQuoteSubscriptionManager> spotQuoteSubscriptionManager)
        {
            _positionSpotValuesValueSourceFactory = positionSpotValuesValueSourceFactory;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for an exchanger that was not registered through
        /// Add.
        /// </summary>
        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            RaiseRecalculationNeeded(_positionsByExchangersDictionary[deferExchanger]);
        }

        public void Add(IEnumerable<IPosition> positions)
        {
            foreach (var position in positions)
            {
                // Wrapped so the invalidation event carries the source instance, from which
                // OnSpotValuesValueSourceInvalidated recovers the position.
                var spotValuesValueSource = new ValueSourceWithInstance<IPositionCalculatedValues>(_positionSpotValuesValueSourceFactory.Create(position));
                var deferExchanger = position.DeferExchanger;

                position.Updated += OnPositionUpdated;
                spotValuesValueSource.InvalidatedWithInstance += OnSpotValuesValueSourceInvalidated;
                deferExchanger.ChangedEvent.AddListener(this, true);

                // Adding a position that is already present throws ArgumentException here, after
                // the event handlers above have been attached.
                _spotValuesValueSourcesDictionary.Add(position, spotValuesValueSource);
                _positionsByExchangersDictionary.Add(deferExchanger, position);

                // One subscription per position, even when several positions share a symbol; each
                // is unsubscribed separately on removal.
                _subscriptionsDictionary.Add(position, _spotQuoteSubscriptionManager.Value.SubscribeToSymbols(new[] { position.Symbol }));
            }
        }

        public void Remove(IEnumerable<IPosition> positions)
        {
            OnPositionsRemoved(positions);
        }

        public IPositionCalculatedValues GetSpotValuesForPosition(IPosition position)
        {
            if (!_spotValuesValueSourcesDictionary.TryGetValue(position, out var valueSource))
            {
                // A position that was removed or never added ends up here.
                throw new KeyNotFoundException($"Unable to find the position #{position.Id} ({position.Symbol?.Name}) in {GetType().Name}.{nameof(_spotValuesValueSourcesDictionary)}");
            }

            return valueSource.Value;
        }

        private void OnSpotValuesValueSourceInvalidated(IValueSource<IPositionCalculatedValues> valueSource)
        {
            // The cast relies on the factory producing IPositionCalculatedValuesValueSource
            // instances and on ValueSourceWithInstance passing the underlying source, not itself.
            RaiseRecalculationNeeded(((IPositionCalculatedValuesValueSource)valueSource).Position);
        }

        private void OnPositionUpdated(IPosition position)
        {
            RaiseRecalculationNeeded(position);
        }

        private void OnPositionsRemoved(IEnumerable<IPosition> positions)
        {
            foreach (var position in positions)
            {
                // The indexer throws for a position never added, before any cleanup of that
                // position runs; earlier positions in the same call are already removed.
                var spotValuesValueSource = _spotValuesValueSourcesDictionary[position];
                var deferExchanger = position.DeferExchanger;

                _subscriptionsDictionary[position].Unsubscribe();
                position.Updated -= OnPositionUpdated;
                spotValuesValueSource.InvalidatedWithInstance -= OnSpotValuesValueSourceInvalidated;
                deferExchanger.ChangedEvent.RemoveListener(this);
                spotValuesValueSource.Dispose();

                _spotValuesValueSourcesDictionary.Remove(position);
                _positionsByExchangersDictionary.Remove(deferExchanger);
                _subscriptionsDictionary.Remove(position);
            }
        }

        private void RaiseRecalculationNeeded(IPosition position)
        {
            RecalculationNeeded?.Invoke(position);
        }
    }
}
