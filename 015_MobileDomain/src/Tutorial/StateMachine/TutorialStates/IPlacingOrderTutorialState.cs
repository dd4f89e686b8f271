namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the PlacingOrder step.
    /// </summary>
    public interface IPlacingOrderTutorialState : ITutorialState
    {
    }
}
