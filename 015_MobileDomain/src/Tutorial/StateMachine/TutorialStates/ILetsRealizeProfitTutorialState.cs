namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the LetsRealizeProfit step.
    /// </summary>
    public interface ILetsRealizeProfitTutorialState : ITutorialState
    {
    }
}
