using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.Roi
{
    /// <summary>
    /// All-time ROI of one follower; null until it is loaded.
    /// </summary>
    public interface IFollowerAllTimeRoiValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
