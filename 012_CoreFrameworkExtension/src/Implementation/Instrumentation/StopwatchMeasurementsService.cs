using System;
using System.Diagnostics;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Instrumentation;

namespace Core.Framework.Extension.Implementation.Instrumentation
{
	[Export(InstanceKind.PerDependency, typeof(IStopwatchMeasurmentsService))]
	public class StopwatchMeasurementsService : IStopwatchMeasurmentsService
	{
		/// <summary>
		/// Times the block until the result is disposed, then logs at Info the title, formatted
		/// with the parameters when there are any, and the elapsed milliseconds:
		/// "Calculating offsets for 3 deals took 12 ms".
		/// </summary>
		public IDisposable Measure(ILogger logger, string title, params object[] parameters)
		{
			var stopwatch = Stopwatch.StartNew();
			return new RelayDisposable(() =>
			{
				stopwatch.Stop();
				var text = parameters == null || parameters.Length == 0 ? title : string.Format(title, parameters);
				logger.Info("{0} took {1} ms", text, stopwatch.ElapsedMilliseconds);
			});
		}
	}
}
