/*
 * Navigation request kinds: keep the back stack as it is, or clean it while keeping, injecting,
 * omitting or reusing the trade tabs below.
 */
namespace Mobile.Infrastructure.MvxConfiguration
{
	public enum RequestType
	{
		WithoutBackStackCleaning,
		CleanBackStackKeepingExistingTradeTabsBelow,
		CleanBackStackInjectingNewTradeTabsBelow,
		CleanBackStackWithoutInjectingTradeTabsBelow,
		ExistingTradeTabsFromBackStack
	}
}
