namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols
{
    /// <summary>
    /// The tutorial state of the ListOfSymbols step.
    /// </summary>
    public interface IListOfSymbolsTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
