/*
 * Lists account-type filter options; All is 0 and therefore the default.
 */
namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyProviderAccountType
    {
        All,
        Demo,
        Live
    }
}
