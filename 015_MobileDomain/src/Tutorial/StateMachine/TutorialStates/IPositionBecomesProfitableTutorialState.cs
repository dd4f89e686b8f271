namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the PositionBecomesProfitable step.
    /// </summary>
    public interface IPositionBecomesProfitableTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
