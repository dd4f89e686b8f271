/*
 * Manages replacing a current async-initialized value with a next one. SwitchTo starts the change,
 * events report its start, its completion and discarded values, and the switcher is disposable.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
	public interface IAsyncInitializationSwitcher<TAsyncInitialization>: IDisposable
		where TAsyncInitialization : class, IAsyncInitialization
	{
		TAsyncInitialization CurrentValue { get; }
		
		TAsyncInitialization NextValue { get; }
		
		Task SwitchTo(TAsyncInitialization nextValue);
		
		event Action<TAsyncInitialization> Discarded;
		
		event Action<TAsyncInitialization> Switched;
		
		event Action<TAsyncInitialization> SwitchStarted;
	}
}
