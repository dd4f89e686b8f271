/*
 * Creates AsyncInitializationSwitcher instances and passes the caller's cancellation token factory
 * straight through. The Export attribute registers this factory as a single instance under
 * IAsyncInitializationSwitcherFactory.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Async
{
	[Export(InstanceKind.Single, typeof(IAsyncInitializationSwitcherFactory))]
	public class AsyncInitializationSwitcherFactory : IAsyncInitializationSwitcherFactory
	{
		public IAsyncInitializationSwitcher<TAsyncInitialization> Create<TAsyncInitialization>(IPrivateCancellationTokenFactory privateCancellationTokenFactory) where TAsyncInitialization : class, IAsyncInitialization
		{
			return new AsyncInitializationSwitcher<TAsyncInitialization>(privateCancellationTokenFactory);
		}
	}
}
