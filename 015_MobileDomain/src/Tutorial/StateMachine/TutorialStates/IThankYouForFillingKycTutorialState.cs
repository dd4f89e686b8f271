namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the ThankYouForFillingKyc step.
    /// </summary>
    public interface IThankYouForFillingKycTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
