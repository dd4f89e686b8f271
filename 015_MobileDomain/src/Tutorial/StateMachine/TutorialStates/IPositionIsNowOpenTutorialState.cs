namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the PositionIsNowOpen step.
    /// </summary>
    public interface IPositionIsNowOpenTutorialState : ITutorialState
    {
    }
}
