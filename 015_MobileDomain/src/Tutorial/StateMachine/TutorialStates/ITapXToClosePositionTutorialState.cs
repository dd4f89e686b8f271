namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the TapXToClosePosition step.
    /// </summary>
    public interface ITapXToClosePositionTutorialState : ITutorialState
    {
    }
}
