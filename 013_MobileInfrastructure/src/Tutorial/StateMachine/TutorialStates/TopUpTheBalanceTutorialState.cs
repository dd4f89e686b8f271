/*
 * Tutorial step with a button that tells the user the live balance needs topping up and leads on
 * to deposit options. It holds no subscriptions or timers, so it keeps the base Dispose. The only
 * transition comes from MoveToNextStep, which asks the factory for a new DepositOptions state and
 * returns it.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Explains that the live balance must be topped up. Its TutorialStep is TopUpTheBalance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ITopUpTheBalanceTutorialState))]
    public class TopUpTheBalanceTutorialState : TutorialStateBase, ITopUpTheBalanceTutorialState
    {
        /// <summary>
        /// Builds the next state. This class never moves the state machine itself; it hands the new
        /// state back to the caller.
        /// </summary>
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public TopUpTheBalanceTutorialState(ITutorialStateFactory tutorialStateFactory) : base(TutorialStep.TopUpTheBalance)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "16c";
        
        public override bool HasButton => true;
        
        public override int? AbsoluteProgressBarValueIncrease => default;
        
        /// <summary>
        /// Advances the progress bar by 25 percent, and the absolute increase stays null.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 25;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings
                .Tutorial_ToStartTradingLiveYouNeedToTopUpTheBalanceOfYourLiveAccountLetsSeeHowItWorks);
        }

        /// <summary>
        /// The button always leads to DepositOptions. No account or balance check is made here.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            return _tutorialStateFactory.Create(TutorialStep.DepositOptions).ToTaskWithParameter();
        }
    }
}
