/*
 * Tutorial step that shows one localized message with a button and, when advanced, always moves on
 * to SwitchToLiveByTappingHighlightedArea.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// PerDependency, so each Create from the factory builds a fresh instance, which the machine
    /// owns and later disposes.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IActivateAccountAndTopUpTutorialState))]
    public class ActivateAccountAndTopUpTutorialState : TutorialStateBase, IActivateAccountAndTopUpTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public ActivateAccountAndTopUpTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.ActivateAccountAndTopUp)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "16b";
        public override bool HasButton => true;
        public override int? AbsoluteProgressBarValueIncrease => null;
        /// <summary>
        /// There is no absolute increase, so leaving this step adds 25% of the remaining progress.
        /// From a stored 40, (100 − 40) × 0.25 = 15, which gives 55.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 25;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_BeforeYouCanStartTradingLiveYouWillHaveToActivateYourAccountAndTopUpYourBalanceLetsSeeHowItWorks);
        }

        /// <summary>
        /// The successor is built synchronously and returned as an already completed task. The
        /// cancellation token is not used.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken) => _tutorialStateFactory.Create(TutorialStep.SwitchToLiveByTappingHighlightedArea).ToTaskWithParameter();
    }
}
