/*
 * Lists twelve strategy provider statuses, from Started (0, the default) to NotActivated (11);
 * Unknown is 4, so an unset value is not Unknown.
 */
namespace Mobile.Domain.Copy.StrategyProviders
{
    public enum StrategyProviderStatus
    {
        Started,
        Stopped,
        Deleted,
        Disabled,
        Unknown,
        Unescorted,
        BlockedAlreadyExists,
        Pending,
        Copied,
        StrategyProvider,
        NotStrategyProvider,
        NotActivated
    }
}
