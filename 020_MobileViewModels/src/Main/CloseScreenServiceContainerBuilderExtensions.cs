/*
 * Lets a caller create the scope's close-screen service and initialize it with its full-screen
 * view model in one call.
 */
using Core.Container;

namespace Mobile.ViewModels.Main
{
	public static class CloseScreenServiceContainerBuilderExtensions
	{
		public static void CreateAndInitializeCloseScreenService(this ILifetimeScope lifetimeScope, IFullScreenViewModel fullScreenViewModel)
		{
			lifetimeScope.Create<ILifeTimeScopeCloseScreenService>().Initialize(fullScreenViewModel);
		}
	}
}
