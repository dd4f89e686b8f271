/*
 * Immutable holder of a follower's available funds plus two optional unrealized fee amounts; a fee
 * that is left out stays null rather than becoming zero.
 */
namespace Mobile.Domain.Copy.Followers
{
    public class AvailableFundsInfo
    {
        public AvailableFundsInfo(decimal availableFunds, decimal? unrealizedManagementFee = default, decimal? unrealizedPerformanceFee = default)
        {
            AvailableFunds = availableFunds;
            UnrealizedManagementFee = unrealizedManagementFee;
            UnrealizedPerformanceFee = unrealizedPerformanceFee;
        }

        public decimal AvailableFunds { get; }
        public decimal? UnrealizedManagementFee { get; }
        public decimal? UnrealizedPerformanceFee { get; }
    }
}
