/*
 * Declares a disposable event that notifies Raised subscribers through RaiseIfNeeded.
 */
using System;

namespace Core.Framework.Extension.Threading
{
	public interface IDeferredEvent : IDisposable
	{
		event Action Raised;
		void RaiseIfNeeded ();
	}
}
