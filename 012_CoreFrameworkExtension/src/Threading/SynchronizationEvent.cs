using System;
using System.Threading;

namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// An event wait handle; after Dispose it reports IsDisposed and must not be used.
	/// </summary>
	public class SynchronizationEvent : ISynchronizationEvent
	{
		private readonly EventWaitHandle _waitHandle;

		public SynchronizationEvent (EventWaitHandle waitHandle)
		{
			_waitHandle = waitHandle;
		}

		public bool IsDisposed { get; private set; }

		public void Set ()
		{
			_waitHandle.Set();
		}

		public void Reset ()
		{
			_waitHandle.Reset();
		}

		public bool WaitOne ()
		{
			return _waitHandle.WaitOne();
		}

		public bool WaitOne (TimeSpan timeout)
		{
			return _waitHandle.WaitOne(timeout);
		}

		public void Dispose ()
		{
			if (IsDisposed)
			{
				return;
			}
			IsDisposed = true;
			_waitHandle.Dispose();
		}
	}
}
