namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the RealizeProfitOrLoss step.
    /// </summary>
    public interface IRealizeProfitOrLossTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
