/*
 * Immutable holder of a result code and an equity threshold that may be null, both fixed at
 * construction.
 */
namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public class SetEquityThresholdResult
    {
        public SetEquityThresholdResult(SetEquityThresholdResultCode code, decimal? equityThreshold)
        {
            Code = code;
            EquityThreshold = equityThreshold;
        }

        public SetEquityThresholdResultCode Code { get; }

        public decimal? EquityThreshold { get; }
    }
}
