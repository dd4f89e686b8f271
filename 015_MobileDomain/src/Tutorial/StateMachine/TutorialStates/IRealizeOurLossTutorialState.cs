namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the RealizeOurLoss step.
    /// </summary>
    public interface IRealizeOurLossTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
