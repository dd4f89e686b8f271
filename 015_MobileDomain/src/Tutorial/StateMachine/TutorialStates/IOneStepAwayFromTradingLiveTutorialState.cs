namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the OneStepAwayFromTradingLive step.
    /// </summary>
    public interface IOneStepAwayFromTradingLiveTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
