/*
 * Troubleshooting report for the position repository: the position state array, the repository's
 * ready flag when the report was made, and the fixed name PositionRepository.
 */
using Common.Domain.Application;

namespace Common.Infrastructure.Server.Troubleshooting
{
    public class PositionRepositoryTroubleshootingState : IServiceState
    {
        public PositionRepositoryTroubleshootingState(PositionState[] positions, bool isReady)
        {
            Positions = positions;
            IsReady = isReady;
        }

        public PositionState[] Positions { get; }

        public bool IsReady { get; }

        public string Name { get; } = "PositionRepository";
    }
}
