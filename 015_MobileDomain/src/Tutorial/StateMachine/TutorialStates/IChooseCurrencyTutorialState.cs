namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the ChooseCurrency step.
    /// </summary>
    public interface IChooseCurrencyTutorialState : ITutorialState
    {
    }
}
