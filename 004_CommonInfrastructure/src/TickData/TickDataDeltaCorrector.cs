/*
 * Rewrites delta-encoded ticks in place into absolute timestamps and tick values using running
 * sums. An entry whose own timestamp is positive and later than the minimum supported date is
 * treated as absolute and restarts both sums.
 */
using System;
using System.Collections.Generic;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Time;
using Core.Container.Attributes;

namespace Common.Infrastructure.TickData
{
	[Export(InstanceKind.Single, typeof(ITickDataDeltaCorrector))]
	public class TickDataDeltaCorrector : ITickDataDeltaCorrector
	{
		public void Correct(IEnumerable<ITickDataInServerFormat> protoTickDatas)
		{
			var previousTimestamp = 0L;
			var previousTick = 0L;

			var minSupportedDate = new DateTime(2000, 1, 1);
			foreach (var protoTickData in protoTickDatas)
			{
				var timestamp = protoTickData.Timestamp;
				var tick = protoTickData.Tick;

				if (timestamp > 0 && UnixTimeFormatHelper.GetDateTimeFromMilliseconds(timestamp) > minSupportedDate)
				{
					previousTimestamp = 0;
					previousTick = 0;
				}

				// Example: entries T0 (absolute), +100 and +50 become T0, T0+100 and T0+150. The
				// checked sums throw OverflowException instead of wrapping.
				var correctedTimestamp = checked(previousTimestamp + timestamp);
				var correctedTick = checked(previousTick + tick);
				protoTickData.Timestamp = correctedTimestamp;
				protoTickData.Tick = correctedTick;

				previousTimestamp = correctedTimestamp;
				previousTick = correctedTick;
			}
		}
	}
}
