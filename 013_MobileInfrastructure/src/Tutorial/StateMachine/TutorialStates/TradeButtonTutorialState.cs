/*
 * Base for tutorial steps that wait for a tap on a trade button. The constructor subscribes to the
 * trade button event source. Any click moves the state machine to TopUpTheBalance, whichever
 * subclass is active. Dispose unsubscribes before the base cleanup runs. Subclasses supply only
 * the step and the event source.
 */
using System;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    public abstract class TradeButtonTutorialState : TutorialStateBase
    {
        private readonly ITradeButtonEventSource _tradeButtonEventSource;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        protected TradeButtonTutorialState(TutorialStep tutorialStep,
                                           ITradeButtonEventSource tradeButtonEventSource,
                                           Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(tutorialStep)
        {
            _tradeButtonEventSource = tradeButtonEventSource;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;

            _tradeButtonEventSource.TradeButtonClicked += OnTradeButtonClicked;
        }
        
        /// <summary>
        /// Every subclass advances the progress bar by an absolute 15 and uses no percentage.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 15;
        
        public override double? PercentProgressBarValueIncrease => default;

        #region Event handlers

        private void OnTradeButtonClicked()
        {
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.TopUpTheBalance);
        }

        #endregion

        public override void Dispose()
        {
            _tradeButtonEventSource.TradeButtonClicked -= OnTradeButtonClicked;

            base.Dispose();
        }
    }
}
