/*
 * Maps analytical data target terms to domain target terms: Short becomes Intraday and Long
 * becomes ShortTerm, and any other value throws ArgumentOutOfRangeException.
 */
using System;
using Common.Domain.ChartFrames;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Extensions
{
    public static class ProtoCIDAnalyticalDataTargetTermExtensions
    {
        public static TargetTerm ToDomain(this ProtoCIDAnalyticalDataTargetTerm protoCidTradingCentralTargetTerm)
        {
            switch (protoCidTradingCentralTargetTerm)
            {
                case ProtoCIDAnalyticalDataTargetTerm.Short: return TargetTerm.Intraday;
                case ProtoCIDAnalyticalDataTargetTerm.Long: return TargetTerm.ShortTerm;
                default: throw new ArgumentOutOfRangeException(nameof(protoCidTradingCentralTargetTerm), protoCidTradingCentralTargetTerm, null);
            }
        }
    }
}
