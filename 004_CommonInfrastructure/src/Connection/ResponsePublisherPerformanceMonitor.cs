/*
 * Times response handling when performance tracing is enabled, keeping the start time in one
 * shared field between the before and after calls.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Implementation;

namespace Common.Infrastructure.Connection
{
	[Export(InstanceKind.Single, typeof (IResponsePublisherPerformanceMonitor))]
	public class ResponsePublisherPerformanceMonitor : IResponsePublisherPerformanceMonitor
	{
		private DateTime _startTime;

		public void BeforeResponseHandled()
		{
			if (!PerformanceTracingOptions.IsTracingEnabled)
			{
				return;
			}

			_startTime = DateTime.UtcNow;
		}

		public void AfterResponseHandled(Type responseType)
		{
			if (!PerformanceTracingOptions.IsTracingEnabled)
			{
				return;
			}

			var endTime = DateTime.UtcNow;
			// Milliseconds is only the millisecond component of the span, so 1.25 s gives 250.
			var durationInMilliSeconds = (endTime - _startTime).Milliseconds;
		}
	}
}
