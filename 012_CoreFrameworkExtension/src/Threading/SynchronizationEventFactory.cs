/*
 * Makes SynchronizationEvent wrappers around new wait handles, both created unsignaled.
 */
using System.Threading;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Threading
{
	[Export(InstanceKind.Single, typeof(ISynchronizationEventFactory))]
	public class SynchronizationEventFactory : ISynchronizationEventFactory
	{
		public ISynchronizationEvent CreateNamedAutoResetEvent (string name)
		{
			// A named handle is shared across the system. A second call with the same name opens
			// the existing event instead of making a new one.
			return new SynchronizationEvent(new EventWaitHandle(false, EventResetMode.AutoReset, name));
		}

		public ISynchronizationEvent CreateManualResetEvent ()
		{
			return new SynchronizationEvent(new ManualResetEvent(false));
		}
	}
}
