/*
 * Holds one process-wide lock object for callers to synchronize on.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public class NLogTargetSyncronizer
	{
		public static readonly object Lock = new object();
	}
}
