/*
 * A toolbar item for the blotter target screen. It is typed on the symbol aliases view model,
 * passes the Settings kind and the navigation services to its navigation toolbar base, and adds no
 * logic of its own.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    [Export(InstanceKind.PerDependency, typeof(IBlotterTargetSymbolAliasesToolbarItemViewModel))]
    public class BlotterTargetSymbolAliasesToolbarItemViewModel : NavigationToolbarItemBase<TradingCentralSymbolAliasesViewModel>,IBlotterTargetSymbolAliasesToolbarItemViewModel
    {
        public BlotterTargetSymbolAliasesToolbarItemViewModel(INavigationService navigationService, INavigationCommandFactory navigationCommandFactory) : base(TabToolbarItemKind.Settings, navigationService, navigationCommandFactory)
        {
        }
    }
}
