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
    /// Closing message with a Close button and no progress bar. HandleEvents is false, so only the
    /// button moves it on, and it always leads to Start.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IEnjoyTradingExperienceTutorialState))]
    public class EnjoyTradingExperienceTutorialState : TutorialStateBase, IEnjoyTradingExperienceTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;
        
        public EnjoyTradingExperienceTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.EnjoyTradingExperience)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }
        
        public override string Id => "1a";
        
        public override bool HandleEvents => false;
        
        public override string AnimationFileName => "EnjoyTradingExperience.json";
        
        public override bool HasButton => true;
        
        public override string ButtonName => MobileStrings.Close;

        public override bool HasProgressBar => false;

        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => null;
        
        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_EnjoyYourTradingExperienceIfNeededYouCanAlwaysAccessTheTutorialAgainViaMenuTutorial);
        }
        
        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // Returned as an already completed task. Neither the account nor the profile is
            // consulted before restarting at Start.
            return _tutorialStateFactory.Create(TutorialStep.Start).ToTaskWithParameter<ITutorialState>();
        }
    }
}
