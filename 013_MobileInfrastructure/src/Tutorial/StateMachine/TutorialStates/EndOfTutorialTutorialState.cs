/*
 * Supplies the EndOfTutorial step with a Finish button and a localized closing text.
 * MoveToNextStep builds the follow-up state through the tutorial state factory and hands it back
 * immediately, without awaiting anything.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Step EndOfTutorial with a Finish button. Both progress increases are null, so this step
    /// adds nothing to the bar.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IEndOfTutorialTutorialState))]
    public class EndOfTutorialTutorialState : TutorialStateBase, IEndOfTutorialTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;
        
        public EndOfTutorialTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.EndOfTutorial)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }
        
        public override string Id => "20c";
        
        public override bool HasButton => true;
        
        /// <summary>
        /// Uses the localized Finish label instead of the default button name.
        /// </summary>
        public override string ButtonName => MobileStrings.Finish;

        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => null;
        
        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_ThisIsTheEndOfThisTutorialThankYouAndBestOfLuck);
        }
        
        /// <summary>
        /// The cancellation token is not used because nothing here waits.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // The next state is EnjoyTradingExperience, not Start. The factory result is returned
            // as an already completed task.
            return _tutorialStateFactory.Create(TutorialStep.EnjoyTradingExperience).ToTaskWithParameter<ITutorialState>();
        }
    }
}
