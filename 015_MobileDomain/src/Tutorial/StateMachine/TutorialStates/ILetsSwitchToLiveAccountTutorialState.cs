namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the LetsSwitchToLiveAccount step.
    /// </summary>
    public interface ILetsSwitchToLiveAccountTutorialState : ITutorialState
    {
    }
}
