using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    /// <summary>
    /// Largest equity stop-loss allowed for the follower; null while the equity is not known.
    /// </summary>
    public interface IMaxEquityStopLossValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
