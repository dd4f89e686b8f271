/*
 * Declares a disposable wait handle with set and reset, and waits that may take a timeout.
 */
using System;

namespace Core.Framework.Extension.Threading
{
	public interface ISynchronizationEvent : IDisposable
	{
		void Set ();
		void Reset ();
		bool WaitOne ();
		bool WaitOne (TimeSpan timeout);

		bool IsDisposed { get; }
	}
}
