/*
 * Exports the shared close-screen behaviour as ICloseScreenService, one instance per lifetime
 * scope, built with that scope's navigation service.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Main
{
	[Export(InstanceKind.PerLifetimeScope, typeof (ICloseScreenService))]
	public class CloseScreenService : CloseScreenServiceBase, ICloseScreenService
	{
		public CloseScreenService(INavigationService navigationService)
			: base(navigationService)
		{
		}
	}
}
