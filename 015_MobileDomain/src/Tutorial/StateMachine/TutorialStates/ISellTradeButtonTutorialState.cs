namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the SellTradeButton step.
    /// </summary>
    public interface ISellTradeButtonTutorialState : ITutorialState
    {
    }
}
