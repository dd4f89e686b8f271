/*
 * Provides the close-screen service registered once per lifetime scope; all its behavior comes
 * from CloseScreenServiceBase, built with the navigation service.
 */
namespace Mobile.ViewModels.Main
{
    using Core.Container.Attributes;

    using Mobile.ViewModels.Navigation;

    [Export(InstanceKind.PerLifetimeScope, typeof(ILifeTimeScopeCloseScreenService))]
    public class LifeTimeScopeCloseScreenService : CloseScreenServiceBase, ILifeTimeScopeCloseScreenService
    {
        public LifeTimeScopeCloseScreenService(INavigationService navigationService)
            : base(navigationService)
        {
        }
    }
}
