namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    /// <summary>
    /// The tutorial state of the TradeButtons step.
    /// </summary>
    public interface ITradeButtonsTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
