namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the Finished step.
    /// </summary>
    public interface IFinishedTutorialState : ITutorialState
    {
    }
}
