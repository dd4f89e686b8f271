namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the PriceChangeChart step.
    /// </summary>
    public interface IPriceChangeChartTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
