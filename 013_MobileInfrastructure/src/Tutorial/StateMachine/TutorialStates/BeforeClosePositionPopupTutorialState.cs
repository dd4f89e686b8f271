/*
 * Runs the shared logic for the step before the close-position popup, using a trade command feed,
 * a position lookup and a live symbol status source. The constructor subscribes to trade command
 * results and then starts an asynchronous check. That check looks up the position, reads its
 * symbol's status once, and either leaves the step at once or watches the status for later
 * changes. Disposal undoes each part: it removes the handlers, disposes the status source if one
 * was created, and cancels the token that was passed to the position lookup.
 */
using System;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.ValueSources;
using JetBrains.Annotations;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Core.Framework.Extension.Cancellation;


namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Base for the step shown before the close-position popup. It moves to FinancialMarketIsNowClosed whenever
    /// the position's symbol does not allow closing by market order. It moves to ClosingPosition
    /// once any trade command succeeds.
    /// </summary>
    public abstract class BeforeClosePositionPopupTutorialState : TutorialStateBase
    {
        private readonly ITradingCommandService _tradingCommandService;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly IGetPositionOrMoveToFinishedStateService _getPositionOrMoveToFinishedStateService;
        /// <summary>
        /// Stays null until a position is found, so the invalidation handler and Dispose both check
        /// it before use.
        /// </summary>
        [CanBeNull] private IValueSourcePerDependency<Common.Domain.Symbols.SymbolStatus.ISymbolStatus> _symbolStatusValueSource;
        /// <summary>
        /// Created per instance. Its public token goes to the position lookup, and Dispose cancels
        /// it so a lookup still in progress is signalled.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;

        protected BeforeClosePositionPopupTutorialState(
            TutorialStep tutorialStep,
            ITradingCommandService tradingCommandService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(tutorialStep)
        {
            _tradingCommandService = tradingCommandService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _getPositionOrMoveToFinishedStateService = getPositionOrMoveToFinishedStateService;

            // Subscribed before the check starts, so trade results are handled even while the
            // position lookup is still pending.
            _tradingCommandService.CommandExecuted += OnTradingCommandServiceCommandExecuted;

            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // This is an async void call. The constructor returns at the first incomplete await,
            // and the rest of the check runs later.
            CheckMarketOrderCloseAllowed();
        }

        public override string AnimationFileName => "LetsRealizeProfit.json";

        /// <summary>
        /// Adds a fixed 15 to the progress bar. The percent increase is null, so only the absolute
        /// value applies.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 15;

        public override double? PercentProgressBarValueIncrease => null;

        private async void CheckMarketOrderCloseAllowed()
        {
            Common.Domain.Trading.Positions.IPosition maybePosition =
                await _getPositionOrMoveToFinishedStateService.GetPositionOrMoveToFinishedState(_privateCancellationToken.PublicToken);

            // A null position ends the check without creating a status source, which leaves
            // Dispose nothing to release.
            if (maybePosition == null)
            {
                return;
            }

            _symbolStatusValueSource = _symbolStatusValueSourceFactory.CreateValueSource(maybePosition.Symbol);

            // The current status is checked right away. If closing by market order is already
            // blocked, the step moves on without subscribing to invalidation.
            if (!_symbolStatusValueSource.Value.IsMarketOrderCloseAllowed)
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.FinancialMarketIsNowClosed);

                return;
            }

            // Subscribed only when closing is allowed at this moment, so each later invalidation
            // re-reads the status and may still move the step.
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            if (_symbolStatusValueSource != null
                && !_symbolStatusValueSource.Value.IsMarketOrderCloseAllowed)
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.FinancialMarketIsNowClosed);
            }
        }

        private void OnTradingCommandServiceCommandExecuted(ITradeCommand tradeCommand, TradeOperationResult tradeOperationResult)
        {
            // The command itself is not inspected. Any non-Successful result finishes the tutorial
            // as failed, and the result is included in the message.
            if (tradeOperationResult == TradeOperationResult.Successful)
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.ClosingPosition);
                return;
            }

            _tutorialUnexpectedStateService.MoveToFinishedAndFail($"Trade command returned error result {tradeOperationResult}");
            return;
        }

        public override void Dispose()
        {
            // The handler is removed before the status source is disposed, and base.Dispose runs
            // last.
            _tradingCommandService.CommandExecuted -= OnTradingCommandServiceCommandExecuted;

            if (_symbolStatusValueSource != null)
            {
                _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
                _symbolStatusValueSource.Dispose();
            }

            _privateCancellationToken.Cancel();

            base.Dispose();
        }
    }
}
