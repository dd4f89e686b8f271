/*
 * Screen input: the id of the follower to load and the menu location reported to analytics.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
    public class SetEquityStopLossViewModelParameter
    {
        public long FollowerId { get; set; }
        public ActionMenuLocation ActionMenuLocation { get; set; }
    }
}
