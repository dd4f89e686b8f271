/*
 * Decides which positions pass the filter. Outside the tutorial, a position passes when its symbol
 * name equals the name of the current symbol context. When the tutorial is available, only the one
 * position that the tutorial provider supplies can pass, and only once that provider is ready. The
 * constructor subscribes to four sources and turns each of their signals into a single Changed
 * event, so consumers re-run MatchesTheFilter. Dispose detaches all four handlers.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Filters
{
    public class SymbolPositionsFilter : IRepositoryItemsFilter<IPosition>
    {
        private readonly ISymbolContext _symbolContext;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        private readonly IPositionForTutorialProvider _positionForTutorialProvider;

        public SymbolPositionsFilter(
            ISymbolContext symbolContext,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IPositionForTutorialProvider positionForTutorialProvider)
        {
            _symbolContext = symbolContext;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _positionForTutorialProvider = positionForTutorialProvider;

            // Every input that MatchesTheFilter reads has its own signal here. If one were left
            // out, the filtered list would keep a stale result until some other source fired.
            _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
            _symbolContext.ValueChanged += OnSymbolContextValueChanged;

            _positionForTutorialProvider.Updated += OnTutorialProviderUpdated;
            _positionForTutorialProvider.IsReadyChanged += OnTutorialProviderReadyChanged;
        }

        public bool MatchesTheFilter(IPosition position)
        {
            // Symbol matching applies only while the tutorial is unavailable. From then on, the
            // symbol context is ignored entirely.
            if (_tutorialAvailabilityValueSource.Value == false)
            {
                return position.Symbol.Name == _symbolContext.Value.Name;
            }


            // Before the provider is ready, nothing matches, so the tutorial list stays empty
            // instead of showing every position.
            if (_positionForTutorialProvider.IsReady == false)
            {
                return false;
            }

            var positionForTutorial = _positionForTutorialProvider.Get();
            if (positionForTutorial == null)
            {
                return false;
            }

            // Matching is by Id, so a different IPosition instance that carries the same Id still
            // passes.
            return position.Id == positionForTutorial.Id;
        }

        public event Action Changed;

        private void OnTutorialProviderReadyChanged()
        {
            Changed.Raise();
        }

        private void OnTutorialProviderUpdated()
        {
            Changed.Raise();
        }

        private void OnTutorialAvailabilityValueSourceInvalidated()
        {
            Changed.Raise();
        }

        private void OnSymbolContextValueChanged()
        {
            Changed.Raise();
        }

        /// <summary>
        /// The sources hold references to this filter through their events, so it stays reachable
        /// and keeps raising Changed until Dispose runs.
        /// </summary>
        public void Dispose()
        {
            _positionForTutorialProvider.Updated -= OnTutorialProviderUpdated;
            _positionForTutorialProvider.IsReadyChanged -= OnTutorialProviderReadyChanged;
            _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
            _symbolContext.ValueChanged -= OnSymbolContextValueChanged;
        }
    }
}
