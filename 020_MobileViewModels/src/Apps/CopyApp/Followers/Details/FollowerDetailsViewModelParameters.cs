/*
 * Builds the init parameters for the follower details screen, carrying the follower id and opening
 * on the Performance tab.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details
{
    public class FollowerDetailsViewModelParameters : TabbedViewModelInitParameters<FollowerDetailsTabKind>
    {
        public long FollowerId { get; private set; }

        /// <summary>
        /// FollowerId has a private setter, so this method is where it gets its value.
        /// </summary>
        public static FollowerDetailsViewModelParameters Create(long followerId)
        {
            return new FollowerDetailsViewModelParameters
            {
                FollowerId = followerId,
                DesiredTabKind = FollowerDetailsTabKind.Performance
            };
        }
    }
}
