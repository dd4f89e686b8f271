/*
 * The terminal tutorial step, exported per dependency as IFinishedTutorialState; it passes
 * TutorialStep.Finished to the base and sets both progress bar increases to null.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(IFinishedTutorialState))]
    public class FinishedTutorialState : TutorialStateBase, IFinishedTutorialState
    {
        public FinishedTutorialState()
            : base(TutorialStep.Finished)
        {
        }

        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => null;
    }
}
