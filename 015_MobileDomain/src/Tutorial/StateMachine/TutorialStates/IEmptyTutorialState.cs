namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// A tutorial state with no step screen to show.
    /// </summary>
    public interface IEmptyTutorialState : ITutorialState
    {
    }
}
