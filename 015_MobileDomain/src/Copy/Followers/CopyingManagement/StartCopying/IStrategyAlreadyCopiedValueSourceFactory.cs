/*
 * Builds a value source for one strategy provider. It takes the selection provider rather than a
 * fixed account, so the source can follow SelectedAccountChanged.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public interface IStrategyAlreadyCopiedValueSourceFactory
    {
        IStrategyAlreadyCopiedValueSource Create(
            IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider);
    }
}
