namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the EnjoyTradingExperience step.
    /// </summary>
    public interface IEnjoyTradingExperienceTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
