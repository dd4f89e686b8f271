/*
 * Tells the user that topping up the balance is the last step before trading live. On its button,
 * it builds the LetsSwitchToLiveAccount state through the tutorial state factory. It holds only
 * the factory and subscribes to nothing.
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
    [Export(InstanceKind.PerDependency, typeof(IOneStepAwayFromTradingLiveTutorialState))]
    public class OneStepAwayFromTradingLiveTutorialState : TutorialStateBase, IOneStepAwayFromTradingLiveTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public OneStepAwayFromTradingLiveTutorialState(
            ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.OneStepAwayFromTradingLive)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "18c";

        public override bool HasButton => true;

        public override int? AbsoluteProgressBarValueIncrease => null;

        /// <summary>
        /// Reports 50 percent, between the 25 of NeedOpenLiveAccount and the 100 of
        /// LetsSwitchToLiveAccount.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 50;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_YouAreNowOneStepAwayFromTradingLiveAllYouNeedIsToTopUpYourBalance);
        }

        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // The factory result is wrapped by ToTaskWithParameter to satisfy the Task-returning
            // signature.
            return _tutorialStateFactory.Create(TutorialStep.LetsSwitchToLiveAccount).ToTaskWithParameter();
        }
    }
}
