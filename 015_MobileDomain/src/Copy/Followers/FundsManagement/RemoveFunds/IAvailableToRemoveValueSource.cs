using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds
{
    /// <summary>
    /// Amount the follower may withdraw; null while it is not known.
    /// </summary>
    public interface IAvailableToRemoveValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
