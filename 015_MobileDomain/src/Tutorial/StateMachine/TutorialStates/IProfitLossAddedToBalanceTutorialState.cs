namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the ProfitLossAddedToBalance step.
    /// </summary>
    public interface IProfitLossAddedToBalanceTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
