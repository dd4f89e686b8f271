/*
 * Creates item providers that expose one follower, chosen by id, from the shared follower
 * repository.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    [Export(InstanceKind.Single, typeof(IFollowerItemProviderFactory))]
    public class FollowerItemProviderFactory : IFollowerItemProviderFactory
    {
        #region Fields

        private readonly IFollowerRepository _followerRepository;

        #endregion

        #region Ctor

        public FollowerItemProviderFactory(IFollowerRepository followerRepository)
        {
            _followerRepository = followerRepository;
        }

        #endregion
        
        /// <summary>
        /// Each call builds a new provider that binds itemId to the same repository instance.
        /// Nothing is cached between calls.
        /// </summary>
        public IRepositoryItemProvider<IFollower> Create(long itemId)
        {
            return new RepositoryItemProvider<IFollower>(itemId, _followerRepository);
        }
    }
}
