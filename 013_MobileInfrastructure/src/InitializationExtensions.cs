/*
 * Awaits an object's startup work only when it implements IAsyncInitialization; any other object,
 * null included, completes at once. The cancellable overload passes the Initialization task
 * through ContinueInBackgroundWhenCancelled and HandleCancellation before awaiting it.
 */
namespace Mobile.Infrastructure
{
	using System.Threading;
	using System.Threading.Tasks;
	using Mobile.Domain.Async;
	using Common.Domain.Extensions;

	public static class InitializationExtensions
	{
		public static async Task AwaitInitializationIfNeededAsync(this object dataContext)
		{
			var asyncInitialization = dataContext as IAsyncInitialization;
			if (asyncInitialization != null)
				await asyncInitialization.Initialization;
		}

		public static async Task AwaitInitializationIfNeededAsync(this object dataContext, CancellationToken cancellationToken)
		{
			var asyncInitialization = dataContext as IAsyncInitialization;
			if (asyncInitialization != null)
				await asyncInitialization.Initialization.ContinueInBackgroundWhenCancelled(cancellationToken).HandleCancellation();
		}
	}
}
