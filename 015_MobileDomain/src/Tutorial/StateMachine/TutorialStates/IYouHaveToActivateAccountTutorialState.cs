namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the YouHaveToActivateAccount step.
    /// </summary>
    public interface IYouHaveToActivateAccountTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
