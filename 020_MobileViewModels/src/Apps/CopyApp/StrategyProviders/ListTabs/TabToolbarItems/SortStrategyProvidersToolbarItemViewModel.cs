/*
 * Describes an always-visible Sort toolbar item with a localized title and a command produced by
 * the sort-dialog command factory, and disposes that command with the item.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(ISortStrategyProvidersToolbarItemViewModel))]
    public class SortStrategyProvidersToolbarItemViewModel : ViewModel, ISortStrategyProvidersToolbarItemViewModel
    {
        public string Title { get; } = MobileStrings.SortStrategies;

        public SortStrategyProvidersToolbarItemViewModel(IFactory<IShowSortStrategyProvidersDialogCommand> showSortStrategyProvidersDialogCommandFactory)
        {
            Kind = TabToolbarItemKind.Sort;
            // A new command instance is created for each toolbar item and belongs to this item,
            // which disposes it in Dispose.
            Command = showSortStrategyProvidersDialogCommandFactory.Create();
        }

        public TabToolbarItemKind Kind { get; }

        public bool IsVisible => true;

        public IMobileCommand Command { get; }

        public void Dispose()
        {
            Command?.Dispose();
        }
    }
}
