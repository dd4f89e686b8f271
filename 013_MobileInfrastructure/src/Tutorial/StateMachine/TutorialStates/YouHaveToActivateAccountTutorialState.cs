/*
 * Tutorial step that tells a live user to activate the account before depositing. Building the
 * state starts an onboarding ribbon check. After that it only shows fixed text and a button.
 * MoveToNextStep returns a new FillInKycQuestionnaire state from the factory without moving the
 * state machine itself. There is nothing to detach, so it keeps the base Dispose.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(IYouHaveToActivateAccountTutorialState))]
    public class YouHaveToActivateAccountTutorialState : TutorialStateBase,
        IYouHaveToActivateAccountTutorialState
    {
        /// <summary>
        /// Used only when the button is pressed, to build the next state.
        /// </summary>
        private readonly ITutorialStateFactory _tutorialStateFactory;

        /// <summary>
        /// Triggers an onboarding check for the two activate-account ribbon states under this
        /// step. It uses no cancellation, so the check is not tied to this state's lifetime.
        /// </summary>
        public YouHaveToActivateAccountTutorialState(
            ITutorialStateFactory tutorialStateFactory, ICheckFluidOnBoardingStateService checkFluidOnBoardingStateService)
            : base(TutorialStep.YouHaveToActivateAccount)
        {
            _tutorialStateFactory = tutorialStateFactory;
            // TutorialStep is already set by the base constructor, so the check receives
            // YouHaveToActivateAccount.
            checkFluidOnBoardingStateService.CheckFluidOnBoardingState(new[] { FluidOnboardingRibbonState.ActivateAccountKycAttention, FluidOnboardingRibbonState.ActivateAccount }, TutorialStep, PublicCancellationToken.None);
        }

        public override string Id => "18b";
        
        public override bool HandleEvents => false;

        public override bool HasButton => true;
        
        public override int? AbsoluteProgressBarValueIncrease => default;
        
        /// <summary>
        /// Progress moves by 33 percent, the same share as the live-switch step, and the absolute
        /// increase stays null.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 33;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings
                .Tutorial_BeforeYouCanDepositAndStartTradingLiveYouWillHaveToActivateYourAccountYouCanDoSoByTappingActivateAccount);
        }

        /// <summary>
        /// The button always leads to FillInKycQuestionnaire.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            return _tutorialStateFactory.Create(TutorialStep.FillInKycQuestionnaire).ToTaskWithParameter();
        }
    }
}
