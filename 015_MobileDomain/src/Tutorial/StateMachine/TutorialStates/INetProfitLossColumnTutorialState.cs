namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the NetProfitLossColumn step.
    /// </summary>
    public interface INetProfitLossColumnTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
