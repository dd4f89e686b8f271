namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the ActivateAccountAndTopUp step.
    /// </summary>
    public interface IActivateAccountAndTopUpTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
