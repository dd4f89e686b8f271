namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the CloserLookAtSymbol step.
    /// </summary>
    public interface ICloserLookAtSymbolTutorialState : ITutorialState
    {
    }
}
