/*
 * Holds translated targets. Succeed is true only when the array has at least one entry.
 */
using Common.Domain.Targets;

namespace Common.Infrastructure.Server.Targets
{
    public class TradingCentralResponse : ITradingCentralResponse
    {
        public TradingCentralResponse(ITargetData[] targets)
        {
            TargetData = targets;
        }
        
        public ITargetData[] TargetData { get; }

        public bool Succeed => TargetData.Length > 0;
    }
}
