/*
 * Wraps a position with Execute and ApplyProtection calls, and ProtectionApplied reports a string
 * and a success flag.
 */
using System;
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    public interface IAlgoPositionProtectionWrapper : IDisposable
    {
        IPosition Position { get; }
        void Execute();
        void ApplyProtection(bool isSuccess);
        event Action<string, bool> ProtectionApplied;
    }
}
