/*
 * The profit variant of the step before the close-position popup. It passes
 * TutorialStep.LetsRealizeProfit and its services to BeforeClosePositionPopupTutorialState, which
 * holds the shared behaviour. This class adds only its own Id and the green-colour prompt text.
 * Its constructor also records the trade result as positive in tutorial persistence, so the value
 * is set as soon as the state is created, before the user acts.
 */
using System;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(ILetsRealizeProfitTutorialState))]
    public class LetsRealizeProfitTutorialState : BeforeClosePositionPopupTutorialState, ILetsRealizeProfitTutorialState
    {
        /// <summary>
        /// tutorialPersistenceService is used only in this constructor and is not passed to the
        /// base class.
        /// </summary>
        public LetsRealizeProfitTutorialState(
            ITradingCommandService tradingCommandService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            ITutorialPersistenceService tutorialPersistenceService,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(TutorialStep.LetsRealizeProfit,
                tradingCommandService,
                tutorialStateMachineLazy,
                tutorialUnexpectedStateService,
                symbolStatusValueSourceFactory,
                getPositionOrMoveToFinishedStateService,
                privateCancellationTokenFactory)
        {
            // Set on construction alone, so creating this state marks the trade positive whether
            // or not the profit is later realized.
            tutorialPersistenceService.TradeResult = "positive";
        }

        public override string Id => "13a";

        public override System.Threading.Tasks.Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return System.Threading.Tasks.Task.FromResult(LocalizedStrings.MobileStrings.Tutorial_TheGreenColorIndicatesThatOurPositionIsNowProfitableLetsRealizeTheProfit);
        }
    }
}
