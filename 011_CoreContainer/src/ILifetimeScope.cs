using System;

namespace Core.Container
{
	/// <summary>
	/// A component context that owns the per-scope instances it created; disposing it disposes
	/// them and every child scope begun from it.
	/// </summary>
	public interface ILifetimeScope : IComponentContext, IDisposable
	{
		ILifetimeScope BeginLifetimeScope();

		event Action<ILifetimeScope> Disposed;
	}
}
