/*
 * Updates the progress bar value from a given tutorial state.
 */
using Mobile.Domain.Tutorial.StateMachine;

namespace Mobile.Domain.Tutorial
{
    public interface ITutorialProgressBarValueService
    {
        void UpdateProgressBarValue(ITutorialState tutorialState);
    }
}
