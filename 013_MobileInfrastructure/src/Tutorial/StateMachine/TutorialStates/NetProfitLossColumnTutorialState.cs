/*
 * Explains the net P/L column with an animation chosen from the side the user traded. The
 * constructor reads SelectedTradeSide from tutorial persistence. Buy selects the down-up animation
 * file, and any other value selects the up-down one. A null side is reported through
 * MoveToFinishedAndFail with a message, and the constructor still goes on to set an animation. The
 * button then advances through MoveToNextStep.
 */
using System.Threading.Tasks;
using Common.Domain;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(INetProfitLossColumnTutorialState))]
    public class NetProfitLossColumnTutorialState : TutorialStateBase, INetProfitLossColumnTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public NetProfitLossColumnTutorialState(
            ITutorialStateFactory tutorialStateFactory,
            ITutorialPersistenceService tutorialPersistenceService,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService)
            : base(TutorialStep.NetProfitLossColumn)
        {
            _tutorialStateFactory = tutorialStateFactory;
            // The null check does not return early, so the assignment below still runs after the
            // failure call.
            if (tutorialPersistenceService.SelectedTradeSide == null)
            {
                tutorialUnexpectedStateService.MoveToFinishedAndFail("SelectedTradeSide is null when step is NetProfitLossColumn");
            }

            // Example: Buy gives NetProfitLossColumnDownUp.json, and any other value, including
            // null after the failure call, gives NetProfitLossColumnUpDown.json.
            AnimationFileName = tutorialPersistenceService.SelectedTradeSide == TradeSide.Buy
                ? "NetProfitLossColumnDownUp.json"
                : "NetProfitLossColumnUpDown.json";
        }

        public override string Id => "9";

        public override bool HasButton => true;

        public override bool HandleEvents => false;

        /// <summary>
        /// A get-only auto-property, so the animation stays fixed once the constructor assigns it.
        /// </summary>
        public override string AnimationFileName { get; }

        /// <summary>
        /// Adds 3 to the absolute progress value, with no percent increase.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_TheNetPLColumnReflectsYourUnrealizedProfitOrLossInYourDepositCurrency);
        }

        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // Button leads to RealizeProfitOrLoss.
            return _tutorialStateFactory.Create(TutorialStep.RealizeProfitOrLoss).ToTaskWithParameter();
        }
    }
}
