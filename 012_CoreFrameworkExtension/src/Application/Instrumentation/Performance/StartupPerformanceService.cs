namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// The application-wide measurer. Until InitializeIfNeeded is called, Instance is a
	/// DummyPerformanceMeasurer, so code running before the start-up (or in a host without one)
	/// can measure without checks.
	/// </summary>
	public static class StartupPerformanceService
	{
		private static readonly object _syncObject = new object();
		private static IPerformanceMeasurer _instance = new DummyPerformanceMeasurer();
		private static bool _isInitialized;

		public static IPerformanceMeasurer Instance => _instance;

		/// <summary>
		/// Only the first call sets the measurer; later calls are ignored.
		/// </summary>
		public static void InitializeIfNeeded(IPerformanceMeasurer performanceMeasurer)
		{
			lock (_syncObject)
			{
				if (_isInitialized)
				{
					return;
				}

				_instance = performanceMeasurer;
				_isInitialized = true;
			}
		}
	}
}
