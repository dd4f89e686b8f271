namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
	/// <summary>
	/// Loads the strategy providers that match a filter.
	/// </summary>
	public interface IFilteredStrategyProviderLoader : IStrategyProviderLoader
	{
	}
}
