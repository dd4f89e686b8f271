/*
 * Shows the closing message for users who have deposited funds, with a Finish button. Tapping the
 * button has MoveToNextStep build the Finished state through the tutorial state factory. The state
 * subscribes to nothing and needs no Dispose override.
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
    [Export(InstanceKind.PerDependency, typeof(IFreeToStartTradingTutorialState))]
    public class FreeToStartTradingTutorialState : TutorialStateBase, IFreeToStartTradingTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        /// <summary>
        /// Only stores the factory for MoveToNextStep; the constructor does no other work.
        /// </summary>
        public FreeToStartTradingTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.FreeToStartTrading)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "17d";

        public override bool HasButton => true;

        public override string ButtonName => MobileStrings.Finish;

        /// <summary>
        /// Both increases are null here, unlike the zero absolute increase that some other steps
        /// report.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_SinceYouHaveSomeDepositedFundsYouAreFreeToStartTradingBestOfLuck);
        }

        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // The factory result is synchronous, so ToTaskWithParameter wraps it to fit the
            // Task-returning signature.
            return _tutorialStateFactory.Create(TutorialStep.Finished).ToTaskWithParameter();
        }
    }
}
