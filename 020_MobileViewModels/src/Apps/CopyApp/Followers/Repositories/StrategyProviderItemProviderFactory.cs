/*
 * Builds item providers that look up one strategy provider by id in the filtered strategy provider
 * repository. The factory holds only the injected repository, and each Create call returns a new
 * provider bound to it.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.Repositories
{
    using Core.Container.Attributes;
    using Mobile.Domain.Copy.StrategyProviders;
    using Mobile.Domain.Repositories;
    using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;

    /// <summary>
    /// Single; its only state is the repository reference.
    /// </summary>
    [Export(Core.Container.Attributes.InstanceKind.Single, typeof(IStrategyProviderItemProviderFactory))]
    public class StrategyProviderItemProviderFactory : IStrategyProviderItemProviderFactory
    {
        #region Constructors

        public StrategyProviderItemProviderFactory(IFilteredStrategyProviderRepository filteredStrategyProviderRepository)
        {
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every call makes a fresh provider. The id is passed through unchanged, and nothing here
        /// checks that it exists in the repository.
        /// </summary>
        public IRepositoryItemProvider<IStrategyProvider> Create(long itemId) => new RepositoryItemProvider<IStrategyProvider>(itemId, _filteredStrategyProviderRepository);

        #endregion

        #region Fields

        private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;

        #endregion
    }
}
