/*
 * Kinds of toolbar items. The members have no explicit numbers, so each value is its position in
 * the list, and inserting or reordering members shifts every later value.
 */
namespace Mobile.ViewModels.TabToolbarItems
{
    public enum TabToolbarItemKind
    {
        FindAndAddSymbols,
        AggregatePositions,
        UnaggregatePositions,
        Filter,
        StrategyProvidersCards,
        StrategyProvidersList,
        Menu,
        Search,
        Sort,
        MarkFavorite,
        UnmarkFavorite,
        Share,
        FilterFollowers,
        ShowBalanceBar,
        HideBalanceBar,
        Help,
        Email,
        Settings,
        Accounts,
        CloseAll,
        CloseMargin,
        CopyOn,
        LogOut,
        More,
        Profit,
        Loss,
        SocialNetworks,
    }
}
