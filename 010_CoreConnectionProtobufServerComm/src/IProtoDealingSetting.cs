/*
 * Exposes read-only dealing settings: a manual flag, minimum and maximum gap tolerance, per-symbol
 * entries and a manual deal timeout.
 */
using System.Collections.Generic;

namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoDealingSetting
    {
        bool AlwaysManualEnabled { get; }
        int MinGapTolerance { get; }
        int MaxGapTolerance { get; }
        List<ProtoDealingSymbol> Symbol { get; }
        long ManualDealTimeout { get; }
    }
}
