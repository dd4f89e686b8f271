namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the FinancialMarketIsNowClosed step.
    /// </summary>
    public interface IFinancialMarketIsNowClosedTutorialState : ITutorialState
    {
    }
}
