/*
 * Lists the two details tabs, overview and description.
 */
namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
	public enum StrategyProviderDetailsTabKind
	{
		Overview,
		Description
	}
}
