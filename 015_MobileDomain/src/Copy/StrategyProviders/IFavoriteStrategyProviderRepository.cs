namespace Mobile.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// The user's favourite strategy providers; every listed provider has IsFavorite set.
    /// </summary>
    public interface IFavoriteStrategyProviderRepository : IStrategyProviderRepositoryBase
    {
    }
}
