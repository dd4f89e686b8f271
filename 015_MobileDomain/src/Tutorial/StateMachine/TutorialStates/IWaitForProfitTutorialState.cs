namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the WaitForProfit step.
    /// </summary>
    public interface IWaitForProfitTutorialState : ITutorialState
    {
    }
}
