using System;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container
{
	/// <summary>
	/// Resolves services. The typed overloads are in <see cref="ComponentContextExtensions"/>.
	/// </summary>
	public interface IComponentContext
	{
		object Resolve(Type serviceType);

		/// <summary>
		/// Values of the provider are taken, by type, before registrations when the service and
		/// its dependencies are built.
		/// </summary>
		object Resolve(Type serviceType, IParametersProvider parametersProvider);

		/// <summary>
		/// Every registration of the service, in registration order; empty when there is none.
		/// </summary>
		object[] ResolveAll(Type serviceType);

		bool HasService(Type serviceType);
	}
}
