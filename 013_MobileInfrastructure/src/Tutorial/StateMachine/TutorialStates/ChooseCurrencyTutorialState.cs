/*
 * Drives the ChooseCurrency step from the events of the live account creation controller. The
 * state subscribes to both outcome events in its constructor and removes them in Dispose, so only
 * a live instance reacts. The tutorial text is a fixed localized string. The state machine is held
 * as a Lazy and resolved only when a success event arrives.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Step ChooseCurrency, which is left only through the outcome of live account creation.
    /// Success moves to TransitionFromChooseCurrency. Failure finishes the tutorial as failed and reports the
    /// error code.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IChooseCurrencyTutorialState))]
    public class ChooseCurrencyTutorialState : TutorialStateBase, IChooseCurrencyTutorialState
    {
        /// <summary>
        /// Its Succeeded and Failed events are the only inputs this state reacts to.
        /// </summary>
        private readonly ICreateLiveTraderAccountController _createLiveTraderAccountController;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;
        /// <summary>
        /// Held as a Lazy so the state machine is created on first use in the success handler, not
        /// when this state is built.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public ChooseCurrencyTutorialState(
            ICreateLiveTraderAccountController createLiveTraderAccountController,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.ChooseCurrency)
        {
            _createLiveTraderAccountController = createLiveTraderAccountController;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;

            // Both handlers are attached for the whole lifetime of the instance. If they are not
            // detached in Dispose, a later account creation would still move the tutorial.
            _createLiveTraderAccountController.Succeeded += OnCreateLiveTraderAccountControllerSucceeded;
            _createLiveTraderAccountController.Failed += OnCreateLiveTraderAccountControllerFailed;
        }

        public override string Id => "17a";
        
        /// <summary>
        /// Null here because this step grows the bar by the percentage below instead of by an
        /// absolute amount.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => null;

        /// <summary>
        /// Progress grows by a percentage here, so the absolute increase is null. Compare 50 on
        /// FillInKycQuestionnaire and 100 on DepositOptions.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 33;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_PleaseChooseOneCurrencyForAllYourFutureDepositsAndConfirm);
        }

        /// <summary>
        /// The AccountCreatedArgs are not read. Any success leads to the same step.
        /// </summary>
        private void OnCreateLiveTraderAccountControllerSucceeded(AccountCreatedArgs obj)
        {
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.TransitionFromChooseCurrency);
        }

        /// <summary>
        /// The raw error code goes into the failure message unchanged. A null or empty code still
        /// produces a message.
        /// </summary>
        private void OnCreateLiveTraderAccountControllerFailed(string errorCode)
        {
            _tutorialUnexpectedStateService.MoveToFinishedAndFail($"Create live account failed, errorCode: {errorCode}");
        }

        public override void Dispose()
        {
            // Both handlers are detached before base.Dispose, which keeps this state from reacting
            // after it is disposed.
            _createLiveTraderAccountController.Succeeded -= OnCreateLiveTraderAccountControllerSucceeded;
            _createLiveTraderAccountController.Failed -= OnCreateLiveTraderAccountControllerFailed;
            
            base.Dispose();
        }
    }
}
