/*
 * Observer side of cancellation: callers can check the state, subscribe to an event or register a
 * callback, but cannot cancel.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
	public interface IPublicCancellationToken
	{
		bool IsCanceled { get; }
		CancellationToken SystemThreadingToken { get; }

		event Action Canceled;
		CancellationTokenRegistration Register(Action callback);
	}
}
