namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the NeedOpenLiveAccount step.
    /// </summary>
    public interface INeedOpenLiveAccountTutorialState : ITutorialState
    {
    }
}
