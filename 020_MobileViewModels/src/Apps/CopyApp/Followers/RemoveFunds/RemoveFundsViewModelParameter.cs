/*
 * Carries the follower id and action menu location into the remove funds view model.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    public class RemoveFundsViewModelParameter
    {
        public long FollowerId { get; set; }
        public ActionMenuLocation ActionMenuLocation { get; set; }
    }
}
