namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the CongratulationsOnFirstTrade step.
    /// </summary>
    public interface ICongratulationsOnFirstTradeTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
