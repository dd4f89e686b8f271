/*
 * Navigation command whose action builds a close-filtered-positions screen model from the position
 * filter captured at construction and pushes it onto the navigation stack. The same filter is
 * reused on every execution.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.PerDependency, typeof(INavigateToCloseFilteredPositionsCommand))]
    public class NavigateToCloseFilteredPositionsCommand : NavigationCommand, INavigateToCloseFilteredPositionsCommand
    {
        public NavigateToCloseFilteredPositionsCommand(
            IRepositoryItemsFilter<IPosition> repositoryItemsFilter,
            IFactory<IRepositoryItemsFilter<IPosition>, ICloseFilteredPositionsViewModel> closeFilteredPositionsViewModelFactory,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService)
            : base(() =>
            {
                // Create is called on every execution, so each push gets a model whose default
                // toggles come from the positions at that moment.
                var navigatableViewModel = closeFilteredPositionsViewModelFactory.Create(repositoryItemsFilter);

                navigationService.Push(navigatableViewModel);
            }, uiBackStackMainThreadEventSource, navigationService)
        {
        }
    }
}
