namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
	/// <summary>
	/// Loads the favorite strategy providers.
	/// </summary>
	public interface IFavoriteStrategyProviderLoader : IStrategyProviderLoader
	{
	}
}
