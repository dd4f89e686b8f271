namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the ClosingPosition step.
    /// </summary>
    public interface IClosingPositionTutorialState : ITutorialState
    {
    }
}
