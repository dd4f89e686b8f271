/*
 * Tutorial step that asks the user to close the open position by tapping X and then confirming
 * with OK. All behaviour comes from BeforeClosePositionPopupTutorialState. This class only fixes
 * the step as TapXToClosePosition, passes its dependencies on unchanged and in the same order, and
 * supplies its own Id and localized text.
 */
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(ITapXToClosePositionTutorialState))]
    public class TapXToClosePositionTutorialState : BeforeClosePositionPopupTutorialState,
        ITapXToClosePositionTutorialState
    {
        /// <summary>
        /// Registered per dependency, so each resolve builds a new state with its own base-class
        /// setup.
        /// </summary>
        public TapXToClosePositionTutorialState(ITradingCommandService tradingCommandService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(
                TutorialStep.TapXToClosePosition,
                tradingCommandService,
                tutorialStateMachineLazy,
                tutorialUnexpectedStateService,
                symbolStatusValueSourceFactory,
                getPositionOrMoveToFinishedStateService,
                privateCancellationTokenFactory)
        {
        }

        public override string Id => "13b_2";

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            // Returns a completed task, since the text is a fixed localized string and the token
            // is not used.
            return Task.FromResult(MobileStrings
                .Tutorial_TapXToCloseThePositionThenConfirmByTappingOK);
        }
    }
}
