/*
 * Both ExecuteAsync overloads end in the dispatcher's three-argument ExecuteAsync. GetAwaiter
 * makes a dispatcher awaitable, so awaiting one goes through ThreadDispatcherAwaiter.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// The short forms of ExecuteAsync: the priority defaults to Middle and the token to None.
	/// </summary>
	public static class ThreadDispatcherExtensions
	{
		public static Task ExecuteAsync (this IThreadDispatcher dispatcher, Action actionToExecute,
			DispatcherPriority priority = DispatcherPriority.Middle, IPublicCancellationToken publicCancellationToken = null)
		{
			// A null token becomes PublicCancellationToken.None, so the dispatcher never gets null
			// from this overload.
			return dispatcher.ExecuteAsync (actionToExecute, priority, publicCancellationToken ?? PublicCancellationToken.None);
		}

		public static Task ExecuteAsync (this IThreadDispatcher dispatcher, Action actionToExecute,
			IPublicCancellationToken publicCancellationToken)
		{
			// The token is passed as given. This overload does not replace a null.
			return dispatcher.ExecuteAsync (actionToExecute, DispatcherPriority.Middle, publicCancellationToken);
		}

		public static ThreadDispatcherAwaiter GetAwaiter (this IThreadDispatcher dispatcher)
		{
			return new ThreadDispatcherAwaiter (dispatcher);
		}
	}
}
