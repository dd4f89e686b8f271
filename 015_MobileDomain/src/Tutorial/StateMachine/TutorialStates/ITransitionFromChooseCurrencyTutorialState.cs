namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the TransitionFromChooseCurrency step.
    /// </summary>
    public interface ITransitionFromChooseCurrencyTutorialState : ITransitionTutorialState
    {
    }
}
