/*
 * Converts a protobuf tick bar into a trend bar, given a digits count, a default volume and a time
 * offset.
 */
using System;
using Common.Domain.TrendBars;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Connection.Translators
{
    public interface IProtoTickBarTranslator
    {
        TrendBar Translate(ProtoTickbar protoTickbar, int digits, uint defaultVolume, DateTime timeOffset);
        /// <summary>
        /// This overload also takes an explicit close price.
        /// </summary>
        TrendBar Translate(ProtoTickbar protoTickbar, int digits, uint defaultVolume, DateTime timeOffset, ulong closePrice);
    }
}
