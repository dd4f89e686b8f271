/*
 * Keeps the tutorial on a step until the tutorial position's symbol allows closing by market
 * order, then moves the state machine to the closing step that the position chooses. The
 * constructor starts CheckMarketOrderCloseAllowed without awaiting it. That method fetches the
 * position and creates a symbol status value source for its symbol. It then either moves on at
 * once or subscribes to the source's Invalidated event and rechecks on each invalidation. Dispose
 * unsubscribes, disposes the source and cancels the token that the position lookup received.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(IFinancialMarketIsNowClosedTutorialState))]
    public class FinancialMarketIsNowClosedTutorialState : TutorialStateBase, IFinancialMarketIsNowClosedTutorialState
    {
        /// <summary>
        /// Resolved through Value only when a transition is made, from either the initial check or
        /// the invalidation handler.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly IGetPositionOrMoveToFinishedStateService _getPositionOrMoveToFinishedStateService;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        /// <summary>
        /// Null until a position has been found, so the invalidation handler and Dispose both check
        /// it before use.
        /// </summary>
        [CanBeNull] private IValueSourcePerDependency<ISymbolStatus> _symbolStatusValueSource;

        private IPosition _positionForTutorial;

        public FinancialMarketIsNowClosedTutorialState(
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(TutorialStep.FinancialMarketIsNowClosed)
        {
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _getPositionOrMoveToFinishedStateService = getPositionOrMoveToFinishedStateService;
            // Each instance has its own token, so Dispose can cancel this state's pending position
            // lookup.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // CheckMarketOrderCloseAllowed is async void, so the constructor returns at its first
            // await and the rest runs when the lookup completes.
            CheckMarketOrderCloseAllowed();
        }

        private async void CheckMarketOrderCloseAllowed()
        {
            _positionForTutorial = await _getPositionOrMoveToFinishedStateService.GetPositionOrMoveToFinishedState(_privateCancellationToken.PublicToken);
            // A null position ends the check with no value source and no subscription, which
            // leaves Dispose with nothing to release.
            if (_positionForTutorial == null)
            {
                return;
            }

            _symbolStatusValueSource = _symbolStatusValueSourceFactory.CreateValueSource(_positionForTutorial.Symbol);
            // The current status is read first; if closing is already allowed, the state moves on
            // without ever subscribing.
            if (_symbolStatusValueSource.Value.IsMarketOrderCloseAllowed)
            {
                _tutorialStateMachineLazy.Value.MoveTo(_positionForTutorial.GetClosingPositionTutorialStep());
            }
            else
            {
                _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
            }
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            // Re-reads Value on each invalidation and moves only once closing becomes allowed;
            // otherwise it waits for the next invalidation.
            if (_symbolStatusValueSource != null && _symbolStatusValueSource.Value.IsMarketOrderCloseAllowed)
            {
                _tutorialStateMachineLazy.Value.MoveTo(_positionForTutorial.GetClosingPositionTutorialStep());
            }
        }

        public override string Id => "13c";

        /// <summary>
        /// An absolute increase of 0, so this step does not add to the progress bar.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 0;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_UnfortunatelyTheFinancialMarketIsNowClosed);
        }

        public override void Dispose()
        {
            if (_symbolStatusValueSource != null)
            {
                _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
                _symbolStatusValueSource.Dispose();
            }

            // Cancelled after the source is released and before the base dispose.
            _privateCancellationToken.Cancel();
            base.Dispose();
        }
    }
}
