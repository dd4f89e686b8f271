/*
 * Exposes the featured brokers from the build configuration as a repository item collection in
 * shuffled order, built once in the constructor. HasItems is taken from the configured list, not
 * the shuffled result. Because the export is per dependency, each resolved instance shuffles on
 * its own, so two consumers may see different orders.
 */
namespace Mobile.ViewModels.Services
{
    using System.Linq;

    using Common.Domain.Application.Configuration;
    using Common.Domain.Repositories.Collections;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Random.Collection;

    [Export(InstanceKind.PerDependency, typeof(IFeaturedBrokersRepository))]
    public class FeaturedBrokersRepository : IFeaturedBrokersRepository
    {
        public FeaturedBrokersRepository(
            IBuildConfiguration buildConfiguration,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
            ICollectionRandomizationService collectionRandomizationService)
        {
            var featuredBrokers = buildConfiguration.FeaturedBrokersConfiguration.FeaturedBrokers;
            HasItems = featuredBrokers.Any();
            var shuffledFeaturedBrokers = collectionRandomizationService.ShuffleArray(featuredBrokers);
            Items = repositoryItemsCollectionFactory.Create(shuffledFeaturedBrokers);
        }

        #region Implementation of IFeaturedBrokersRepository

        public bool HasItems { get; }
        public IRepositoryItems<MobileFeaturedBroker> Items { get; }

        #endregion
    }
}
