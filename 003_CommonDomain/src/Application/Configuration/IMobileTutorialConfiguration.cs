/*
 * A tutorial switch and two integer timers, inherited by IBuildConfiguration.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IMobileTutorialConfiguration
    {
        bool ShowTutorial { get; }
        int TutorialInitialTimer { get; }
        int TutorialCommonTimer { get; }
    }
}
