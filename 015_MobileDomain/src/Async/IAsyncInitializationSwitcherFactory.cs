/*
 * Creates a switcher for any reference type with async initialization, handing it a private
 * cancellation token factory.
 */
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Async
{
	public interface IAsyncInitializationSwitcherFactory
	{
		IAsyncInitializationSwitcher<TAsyncInitialization> Create<TAsyncInitialization>(
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
			where TAsyncInitialization : class, IAsyncInitialization;
	}
}
