/*
 * Contract for building the tutorial state object for a given tutorial step.
 */
namespace Mobile.Domain.Tutorial.StateMachine
{
    public interface ITutorialStateFactory
    {
        ITutorialState Create(TutorialStep tutorialStep);
    }
}
