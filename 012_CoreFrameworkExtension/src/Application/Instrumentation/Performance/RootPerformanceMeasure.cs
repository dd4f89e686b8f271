using System.Threading;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// The top measure of a tree, with the thread it was started on.
	/// </summary>
	public class RootPerformanceMeasure : PerformanceMeasure, IRootPerformanceMeasure
	{
		public RootPerformanceMeasure(string name, PerformanceEventLevel level, PerformanceEventKind kind)
			: base(name, level, kind, null)
		{
			var thread = Thread.CurrentThread;
			ThreadName = thread.Name;
			ThreadId = thread.ManagedThreadId;
		}

		public string ThreadName { get; }

		public int ThreadId { get; }
	}
}
