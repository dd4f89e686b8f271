/*
 * Lists sort directions; Ascending is 0 and the default.
 */
namespace Mobile.Domain.Copy.StrategyProviders
{
    public enum SortDirection
    {
        Ascending,
        Descending
    }
}
