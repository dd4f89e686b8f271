namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the SwitchToLiveByTappingHighlightedArea step.
    /// </summary>
    public interface ISwitchToLiveByTappingHighlightedAreaTutorialState : ITutorialState
    {
    }
}
