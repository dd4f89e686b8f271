using System;
using System.Collections.Generic;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Registry;

namespace Core.Container.Build
{
	/// <summary>
	/// What a container builder has collected: the registrations by service type and the rest
	/// the container is made from.
	/// </summary>
	public class ContainerPrototype
	{
		public ContainerPrototype(int initialCapacity, IAggregatedDynamicRegistrationSource dynamicRegistrationSource)
		{
			Registrations = new Dictionary<Type, SingleThreadComponentRegistration>(initialCapacity);
			DynamicRegistrationSource = dynamicRegistrationSource;
		}

		public Dictionary<Type, SingleThreadComponentRegistration> Registrations { get; }

		public IAggregatedDynamicRegistrationSource DynamicRegistrationSource { get; }

		public List<IComponentContext> FallbackContexts { get; } = new List<IComponentContext>();

		/// <summary>
		/// Parts to check when the container is built.
		/// </summary>
		public List<IBuildable> Buildables { get; } = new List<IBuildable>();

		public ICompileTimeRegistrations CompileTimeRegistrations { get; set; }
	}
}
