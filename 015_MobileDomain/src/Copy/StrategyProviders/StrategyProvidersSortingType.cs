/*
 * Lists strategy provider sort keys; Roi is 0 and the default.
 */
namespace Mobile.Domain.Copy.StrategyProviders
{
    public enum StrategyProvidersSortingType
    {
        Roi,
        Copiers,
        CopyingCapitals
    }
}
