namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the MenuThenActivateAccount step.
    /// </summary>
    public interface IMenuThenActivateAccountTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
