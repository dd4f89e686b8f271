/*
 * Raised when a disposed lifetime scope is asked to resolve or begin scopes.
 */
using Core.Container.Registration;

namespace Core.Container
{
	public class LifetimeScopeDisposedException : RuntimeContainerException
	{
		public LifetimeScopeDisposedException(string message) : base(message)
		{
		}
	}
}
