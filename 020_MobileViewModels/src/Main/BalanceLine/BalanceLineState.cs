/*
 * Names the pages the balance line can show. IBalanceLineStateManager holds one of them as its
 * current State.
 */
namespace Mobile.ViewModels.Main.BalanceLine
{
    public enum BalanceLineState
    {
        BalancePage,
        BalanceInUsdPage,
        FreeMarginPage,
        BonusesPage,
        TradingSessionsPage
    }
}
