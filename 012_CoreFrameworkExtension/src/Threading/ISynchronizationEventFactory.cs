/*
 * Creates either a named auto-reset event or an unnamed manual-reset synchronization event.
 */
namespace Core.Framework.Extension.Threading
{
	public interface ISynchronizationEventFactory
	{
		ISynchronizationEvent CreateNamedAutoResetEvent (string name);
		ISynchronizationEvent CreateManualResetEvent ();
	}
}
