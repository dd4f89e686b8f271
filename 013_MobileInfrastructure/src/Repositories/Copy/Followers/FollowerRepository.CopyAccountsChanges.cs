using Common.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
    public partial class FollowerRepository : IRepositoryItemsChangedEventListener
    {
        /// <summary>
        /// The copy accounts changed, so each follower takes its parent account's parameters
        /// again.
        /// </summary>
        public void OnCollectionChanged()
        {
            foreach (var follower in _items)
                _followerParentAccountParametersInitService.TryInitParentAccountParameters(follower);
        }
    }
}
