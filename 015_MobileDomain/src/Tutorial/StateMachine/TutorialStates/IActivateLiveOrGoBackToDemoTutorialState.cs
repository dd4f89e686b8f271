namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the ActivateLiveOrGoBackToDemo step.
    /// </summary>
    public interface IActivateLiveOrGoBackToDemoTutorialState : ITutorialState
    {
    }
}
