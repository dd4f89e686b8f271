namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the FreeToStartTrading step.
    /// </summary>
    public interface IFreeToStartTradingTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
