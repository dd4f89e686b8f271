using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    /// <summary>
    /// Whether the strategy is already copied from the selected account; null while not known.
    /// </summary>
    public interface IStrategyAlreadyCopiedValueSource : IValueSourcePerDependency<bool?>
    {
    }
}
