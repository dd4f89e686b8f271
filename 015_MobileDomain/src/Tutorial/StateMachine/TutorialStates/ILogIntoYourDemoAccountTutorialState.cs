namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the LogIntoYourDemoAccount step.
    /// </summary>
    public interface ILogIntoYourDemoAccountTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
