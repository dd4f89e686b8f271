/*
 * Read-only result of applying protection to a position: the position, the command id and whether
 * the attempt succeeded, stored exactly as passed.
 */
using Common.Domain.Trading.Positions;
using JetBrains.Annotations;

namespace Common.Domain.AlgoModel.Repositories
{
    public class ProtectionAppliedEventArgs
    {
        public ProtectionAppliedEventArgs(IPosition position, string cmdId, bool isSuccess)
        {
            Position = position;
            CmdId = cmdId;
            IsSuccess = isSuccess;
        }

        public IPosition Position { get; }

        public string CmdId { get;  }

        public bool IsSuccess { get; }
    }
}
