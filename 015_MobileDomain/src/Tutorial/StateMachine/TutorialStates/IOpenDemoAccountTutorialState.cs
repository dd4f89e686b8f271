namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the OpenDemoAccount step.
    /// </summary>
    public interface IOpenDemoAccountTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
