using System;
using Common.Domain.TickCharts;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
    public static class TickBarPeriodExtensions
    {
        /// <summary>
        /// Maps each tick-bar size to the server period with the same tick count, for example 15
        /// ticks to the 15-tick period. The sizes are a fixed list from 2 to 1000.
        /// </summary>
        public static ProtoTickbarPeriod ToProto(this TickBarVolume tickBarVolume)
        {
            switch (tickBarVolume)
            {
                case TickBarVolume.TickBarVolume_2T:
                    return ProtoTickbarPeriod.TickbarPeriod_2T;

                case TickBarVolume.TickBarVolume_3T:
                    return ProtoTickbarPeriod.TickbarPeriod_3T;

                case TickBarVolume.TickBarVolume_4T:
                    return ProtoTickbarPeriod.TickbarPeriod_4T;

                case TickBarVolume.TickBarVolume_5T:
                    return ProtoTickbarPeriod.TickbarPeriod_5T;

                case TickBarVolume.TickBarVolume_6T:
                    return ProtoTickbarPeriod.TickbarPeriod_6T;

                case TickBarVolume.TickBarVolume_7T:
                    return ProtoTickbarPeriod.TickbarPeriod_7T;

                case TickBarVolume.TickBarVolume_8T:
                    return ProtoTickbarPeriod.TickbarPeriod_8T;

                case TickBarVolume.TickBarVolume_9T:
                    return ProtoTickbarPeriod.TickbarPeriod_9T;

                case TickBarVolume.TickBarVolume_10T:
                    return ProtoTickbarPeriod.TickbarPeriod_10T;

                case TickBarVolume.TickBarVolume_15T:
                    return ProtoTickbarPeriod.TickbarPeriod_15T;

                case TickBarVolume.TickBarVolume_20T:
                    return ProtoTickbarPeriod.TickbarPeriod_20T;

                case TickBarVolume.TickBarVolume_25T:
                    return ProtoTickbarPeriod.TickbarPeriod_25T;

                case TickBarVolume.TickBarVolume_30T:
                    return ProtoTickbarPeriod.TickbarPeriod_30T;

                case TickBarVolume.TickBarVolume_40T:
                    return ProtoTickbarPeriod.TickbarPeriod_40T;

                case TickBarVolume.TickBarVolume_50T:
                    return ProtoTickbarPeriod.TickbarPeriod_50T;

                case TickBarVolume.TickBarVolume_60T:
                    return ProtoTickbarPeriod.TickbarPeriod_60T;

                case TickBarVolume.TickBarVolume_80T:
                    return ProtoTickbarPeriod.TickbarPeriod_80T;

                case TickBarVolume.TickBarVolume_90T:
                    return ProtoTickbarPeriod.TickbarPeriod_90T;

                case TickBarVolume.TickBarVolume_100T:
                    return ProtoTickbarPeriod.TickbarPeriod_100T;

                case TickBarVolume.TickBarVolume_150T:
                    return ProtoTickbarPeriod.TickbarPeriod_150T;

                case TickBarVolume.TickBarVolume_200T:
                    return ProtoTickbarPeriod.TickbarPeriod_200T;

                case TickBarVolume.TickBarVolume_250T:
                    return ProtoTickbarPeriod.TickbarPeriod_250T;

                case TickBarVolume.TickBarVolume_300T:
                    return ProtoTickbarPeriod.TickbarPeriod_300T;

                case TickBarVolume.TickBarVolume_500T:
                    return ProtoTickbarPeriod.TickbarPeriod_500T;

                case TickBarVolume.TickBarVolume_750T:
                    return ProtoTickbarPeriod.TickbarPeriod_750T;

                case TickBarVolume.TickBarVolume_1000T:
                    return ProtoTickbarPeriod.TickbarPeriod_1000T;

                // Unlike the server-to-app enum mappings, a size this switch doesn't list throws
                // instead of falling back, so a new size needs a case here before it can be
                // requested.
                default:
                    throw new ArgumentOutOfRangeException(nameof(tickBarVolume), tickBarVolume, null);
            }
        }
    }
}
