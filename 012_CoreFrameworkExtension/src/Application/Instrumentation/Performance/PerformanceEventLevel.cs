/*
 * Importance levels for performance measures; Basic is declared last, after Critical.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public enum PerformanceEventLevel
	{
		Trace,
		Info,
		Important,
		Critical,
		Basic
	}
}
