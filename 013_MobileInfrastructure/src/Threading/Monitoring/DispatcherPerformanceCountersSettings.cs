/*
 * Holds a static read-only IsEnabled flag that has no initializer, so it stays false.
 */
namespace Mobile.Infrastructure.Threading.Monitoring
{
	public class DispatcherPerformanceCountersSettings
	{
		public static readonly bool IsEnabled;
	}
}
