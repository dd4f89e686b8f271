/*
 * Runs a subclass's asynchronous initialization through one cached task. The first Initialize call
 * starts it, and later calls return that same task, ignoring their own token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Async
{
	public abstract class AsyncInitializationObject : IAsyncInitializationObject
	{
		private Task _initialization;

		public bool IsInitialized { get; private set; }

		public Task Initialize(IPublicCancellationToken cancellationToken)
		{
			return _initialization ?? (_initialization = InternalInitializeAsync(cancellationToken));
		}

		private async Task InternalInitializeAsync(IPublicCancellationToken cancellationToken)
		{
			await InitializeAsync(cancellationToken);
			// Reached only when InitializeAsync completes without throwing. After a fault or a
			// cancellation, the cached task stays faulted and IsInitialized stays false.
			IsInitialized = true;
		}

		protected virtual Task InitializeAsync(IPublicCancellationToken cancellationToken)
		{
			cancellationToken.SystemThreadingToken.ThrowIfCancellationRequested();
			return Task.FromResult<object>(null);
		}
	}
}
