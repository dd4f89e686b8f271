using System;
using Core.Container.Attributes;
using Core.Container.Registry;
using Core.Container.Storage;

namespace Core.Container.Build
{
	/// <summary>
	/// Adds registrations to a built container (see <see cref="Container.Update"/>). Its slots are
	/// fixed already, so instances get runtime keys; dynamic sources go straight to the container.
	/// </summary>
	public class UpdatingContainerBuilder : ContainerBuilderBase
	{
		public UpdatingContainerBuilder(Container container)
			: base(new ContainerPrototype(0, container.DynamicRegistrationSource))
		{
		}

		public override ICompileTimeRegistrations CompileTimeRegistrations
		{
			get => null;
			set => throw new NotSupportedException("Compile-time registrations can be set only before the container is built");
		}

		public override void RegisterFallbackContext(IComponentContext fallbackContext)
		{
			throw new NotSupportedException("Fallback contexts can be registered only before the container is built");
		}

		protected override InstanceKey CreateInstanceKey(InstanceKind instanceKind, Owned owned, Type implementationType, string featureKey)
		{
			return InstanceKey.CreateRuntimeKey(instanceKind, owned, implementationType, featureKey);
		}
	}
}
