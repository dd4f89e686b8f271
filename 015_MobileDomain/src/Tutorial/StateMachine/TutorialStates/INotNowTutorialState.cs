namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the NotNow step.
    /// </summary>
    public interface INotNowTutorialState : ITutorialState
    {
    }
}
