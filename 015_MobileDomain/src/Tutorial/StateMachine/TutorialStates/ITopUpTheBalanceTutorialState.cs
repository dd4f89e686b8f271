namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the TopUpTheBalance step.
    /// </summary>
    public interface ITopUpTheBalanceTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
