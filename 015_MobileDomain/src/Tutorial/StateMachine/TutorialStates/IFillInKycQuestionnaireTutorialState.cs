namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// The tutorial state of the FillInKycQuestionnaire step.
    /// </summary>
    public interface IFillInKycQuestionnaireTutorialState : ITutorialStateWithMoveToNext
    {
    }
}
