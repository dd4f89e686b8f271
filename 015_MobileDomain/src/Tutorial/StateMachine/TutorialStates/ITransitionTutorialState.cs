namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// A state that only passes the tutorial on to another one; it is not counted as a step.
    /// </summary>
    public interface ITransitionTutorialState : ITutorialState
    {
    }
}
