/*
 * A Settings-kind toolbar item whose generic base class is parameterized by
 * AutochartistSymbolAliasesViewModel and receives the navigation service and navigation command
 * factory. It is registered per dependency, so each resolution yields a new instance.
 */
using Mobile.ViewModels.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
    [Export(InstanceKind.PerDependency, typeof(IAutoChartistSymbolAliasesToolbarItemViewModel))]
    public class AutoChartistSymbolAliasesToolbarItemViewModel : NavigationToolbarItemBase<AutochartistSymbolAliasesViewModel>, IAutoChartistSymbolAliasesToolbarItemViewModel
    {
        /// <summary>
        /// The constructor only forwards TabToolbarItemKind.Settings and both navigation
        /// dependencies to the base. It adds no state of its own.
        /// </summary>
        public AutoChartistSymbolAliasesToolbarItemViewModel(
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory)
            : base(TabToolbarItemKind.Settings, navigationService, navigationCommandFactory)
        {
        }
    }
}
