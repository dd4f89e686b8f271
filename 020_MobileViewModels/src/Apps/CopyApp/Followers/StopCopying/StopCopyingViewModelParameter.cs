/*
 * Carries the follower whose copying the stop screen will end.
 */
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying
{
    public class StopCopyingViewModelParameter
    {
        public IFollower Follower { get; set; }
    }
}
