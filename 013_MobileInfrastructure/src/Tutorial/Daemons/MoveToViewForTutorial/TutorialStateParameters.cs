/*
 * Holds the screen a tutorial step belongs on and, optionally, the screen the user is expected to
 * reach next; both are fixed at construction.
 */
namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public class TutorialStateParameters : ITutorialStateParameters
    {
        public TutorialStateParameters(ITopViewModelAndCurrentTabViewModel current,
            ITopViewModelAndCurrentTabViewModel? expectedNext = null)
        {
            Current = current;
            ExpectedNext = expectedNext;
        }

        public ITopViewModelAndCurrentTabViewModel Current { get; }

        public ITopViewModelAndCurrentTabViewModel? ExpectedNext { get; }
    }
}
