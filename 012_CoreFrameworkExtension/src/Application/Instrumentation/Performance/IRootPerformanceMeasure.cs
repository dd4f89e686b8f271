/*
 * A top-level measure that also carries a thread name and id.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public interface IRootPerformanceMeasure : IPerformanceMeasure
	{
		string ThreadName { get; }
		int ThreadId { get; }
	}
}
