namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the DepositOptions step.
    /// </summary>
    public interface IDepositOptionsTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
