/*
 * Declares three contracts. The first raises a development-time failure from a short fixed
 * description, an exception, or both. The second resolves or creates services from a component
 * context. The third does the same, but must first be initialized with a context, and reports its
 * readiness as a task, a flag and an event.
 */
using System;
using System.Threading.Tasks;
using Core.Container;

namespace Core.Framework.Extension.Application
{
	public interface IDevFailService
	{
		void FailIfNeeded(string shortErrorDescriptionWithoutDynamicInfo, Exception exception);
		void FailIfNeeded(string shortErrorDescriptionWithoutDynamicInfo);
		void FailIfNeeded(Exception exception);
	}

	public interface IComponentContextResolver
	{
		TService Resolve<TService>();
		TService Resolve<TService>(Parameter parameter);
		TService Resolve<TService>(params Parameter[] parameters);
		object Resolve(Type serviceType);
		TService Create<TService>();
	}

	public interface IResolver
	{
		Task InitializedTask { get; }
		bool IsInitialized { get; }
		event Action InitializedEvent;
		IDisposable LockInitialization();
		void Initialize(IComponentContext componentContext);
		TService Resolve<TService>();
		object Resolve(Type serviceType);
		TService Create<TService>();
	}
}
