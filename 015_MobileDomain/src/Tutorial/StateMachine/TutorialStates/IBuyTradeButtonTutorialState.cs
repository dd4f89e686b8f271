namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the BuyTradeButton step.
    /// </summary>
    public interface IBuyTradeButtonTutorialState : ITutorialState
    {
    }
}
