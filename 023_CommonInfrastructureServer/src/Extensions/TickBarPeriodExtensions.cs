/*
 * Converts the domain tick bar volume into the protobuf tick bar period, matching each tick count
 * from 2 to 1000 to the period with the same number. Unlike the enum mappings here that fall back
 * to a default, an unlisted value throws. A new TickBarVolume member therefore needs its own case
 * before it can be converted.
 */
using System;
using Common.Domain.TickCharts;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
    public static class TickBarPeriodExtensions
    {
        /// <summary>
        /// Each member maps one-to-one to the proto member with the same count. For example, T25
        /// becomes TickbarPeriod_25T.
        /// </summary>
        public static ProtoTickbarPeriod ToProto(this TickBarVolume tickBarVolume)
        {
            switch (tickBarVolume)
            {
                // Counts from 2 through 10 step by one. There is no single-tick member here.
                case TickBarVolume.T2:
                    return ProtoTickbarPeriod.TickbarPeriod_2T;

                case TickBarVolume.T3:
                    return ProtoTickbarPeriod.TickbarPeriod_3T;

                case TickBarVolume.T4:
                    return ProtoTickbarPeriod.TickbarPeriod_4T;

                case TickBarVolume.T5:
                    return ProtoTickbarPeriod.TickbarPeriod_5T;

                case TickBarVolume.T6:
                    return ProtoTickbarPeriod.TickbarPeriod_6T;

                case TickBarVolume.T7:
                    return ProtoTickbarPeriod.TickbarPeriod_7T;

                case TickBarVolume.T8:
                    return ProtoTickbarPeriod.TickbarPeriod_8T;

                case TickBarVolume.T9:
                    return ProtoTickbarPeriod.TickbarPeriod_9T;

                case TickBarVolume.T10:
                    return ProtoTickbarPeriod.TickbarPeriod_10T;

                // Past T10 the counts are 15, 20, 25, 30, 40, 50, 60, 80, 90, 100, 150, 200, 250,
                // 300, 500, 750 and 1000. Values such as 70 have no member.
                case TickBarVolume.T15:
                    return ProtoTickbarPeriod.TickbarPeriod_15T;

                case TickBarVolume.T20:
                    return ProtoTickbarPeriod.TickbarPeriod_20T;

                case TickBarVolume.T25:
                    return ProtoTickbarPeriod.TickbarPeriod_25T;

                case TickBarVolume.T30:
                    return ProtoTickbarPeriod.TickbarPeriod_30T;

                case TickBarVolume.T40:
                    return ProtoTickbarPeriod.TickbarPeriod_40T;

                case TickBarVolume.T50:
                    return ProtoTickbarPeriod.TickbarPeriod_50T;

                case TickBarVolume.T60:
                    return ProtoTickbarPeriod.TickbarPeriod_60T;

                case TickBarVolume.T80:
                    return ProtoTickbarPeriod.TickbarPeriod_80T;

                case TickBarVolume.T90:
                    return ProtoTickbarPeriod.TickbarPeriod_90T;

                case TickBarVolume.T100:
                    return ProtoTickbarPeriod.TickbarPeriod_100T;

                case TickBarVolume.T150:
                    return ProtoTickbarPeriod.TickbarPeriod_150T;

                case TickBarVolume.T200:
                    return ProtoTickbarPeriod.TickbarPeriod_200T;

                case TickBarVolume.T250:
                    return ProtoTickbarPeriod.TickbarPeriod_250T;

                case TickBarVolume.T300:
                    return ProtoTickbarPeriod.TickbarPeriod_300T;

                case TickBarVolume.T500:
                    return ProtoTickbarPeriod.TickbarPeriod_500T;

                case TickBarVolume.T750:
                    return ProtoTickbarPeriod.TickbarPeriod_750T;

                case TickBarVolume.T1000:
                    return ProtoTickbarPeriod.TickbarPeriod_1000T;

                // Throws ArgumentOutOfRangeException carrying the parameter name and the offending
                // value, so an unmapped or out-of-range cast fails at the point of conversion.
                default:
                    throw new ArgumentOutOfRangeException(nameof(tickBarVolume), tickBarVolume, null);
            }
        }
    }
}
