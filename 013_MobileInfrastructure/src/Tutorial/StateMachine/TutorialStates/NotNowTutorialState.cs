/*
 * The step for declining the tutorial. It hides the progress bar, reports no progress increase,
 * and resets the persisted step count to zero when it is constructed.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(INotNowTutorialState))]
    public class NotNowTutorialState : TutorialStateBase, INotNowTutorialState
    {
        public NotNowTutorialState(ITutorialPersistenceService tutorialPersistenceService)
            : base(TutorialStep.NotNow)
        {
            // Runs as soon as this state is built, so entering NotNow is enough to clear the
            // count.
            tutorialPersistenceService.CountOfSteps = 0;
        }

        public override bool HasProgressBar => false;

        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => null;
    }
}
