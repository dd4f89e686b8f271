namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the Start step.
    /// </summary>
    public interface IStartTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
