/*
 * Follower details tab kinds; a performance tab is the only one.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details
{
    public enum FollowerDetailsTabKind
    {
        Performance
    }
}
