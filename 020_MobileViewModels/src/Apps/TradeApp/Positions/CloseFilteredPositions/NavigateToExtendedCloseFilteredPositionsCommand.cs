/*
 * Navigation command like the plain close-filtered-positions one, but it resolves the extended
 * screen model that adds symbol search. The position filter is captured at construction and passed
 * to the factory on every execution.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.PerDependency, typeof(INavigateToExtendedCloseFilteredPositionsCommand))]
    public class NavigateToExtendedCloseFilteredPositionsCommand : NavigationCommand, INavigateToExtendedCloseFilteredPositionsCommand
    {
        public NavigateToExtendedCloseFilteredPositionsCommand(
            IRepositoryItemsFilter<IPosition> repositoryItemsFilter,
            IFactory<IRepositoryItemsFilter<IPosition>, IExtendedCloseFilteredPositionsViewModel> extendedCloseFilteredPositionsViewModelFactory,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService)
            : base(() =>
            {
                // The factory is called on every execution, so each pushed screen builds its own
                // symbol list from the positions at that time.
                var navigatableViewModel = extendedCloseFilteredPositionsViewModelFactory.Create(repositoryItemsFilter);

                navigationService.Push(navigatableViewModel);
            }, uiBackStackMainThreadEventSource, navigationService)
        {
        }
    }
}
