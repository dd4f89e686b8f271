/*
 * Supplies retry intervals: 1 second at the start, then longer steps up to a cap of 10 seconds.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.ChartSource.FrequencyLimit
{
	[Export(InstanceKind.Single, typeof(IGetRangeBarsRetryIntervalProvider))]
	public class GetRangeBarsRetryIntervalProvider: IGetRangeBarsRetryIntervalProvider
	{
		public TimeSpan GetInitialInterval()
		{
			return 1.Second();
		}

		public TimeSpan GetNextInterval(TimeSpan currentDelay)
		{
			// Example: anything under 3 s gives 3 s, from 3 s up to under 5 s gives 5 s, and 5 s
			// or more gives 10 s.
			if (currentDelay >= 5.Seconds())
			{
				return 10.Seconds();
			}
			if (currentDelay >= 3.Seconds())
			{
				return 5.Seconds();
			}
			return 3.Seconds();
		}
	}
}
