namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the EndOfTutorial step.
    /// </summary>
    public interface IEndOfTutorialTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
