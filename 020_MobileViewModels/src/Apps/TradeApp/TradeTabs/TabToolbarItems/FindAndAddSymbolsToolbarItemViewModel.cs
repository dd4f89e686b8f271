using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    /// <summary>
    /// Single (the trade tabs create it in the main container); the title is fixed at construction from the localized
    /// string.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IFindAndAddSymbolsToolbarItemViewModel))]
    public class FindAndAddSymbolsToolbarItemViewModel : NavigationToolbarItemBase<FindAndAddSymbolTreeViewModel>, IFindAndAddSymbolsToolbarItemViewModel
    {
        public FindAndAddSymbolsToolbarItemViewModel(INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
            : base(TabToolbarItemKind.FindAndAddSymbols, navigationService, navigationCommandFactory)
        {
        }

        /// <summary>
        /// Read once when the instance is created, so a later change of UI language does not update
        /// it.
        /// </summary>
        public override string Title { get; } = MobileStrings.FindSymbols;
    }
}
