using System;
using System.Linq;
using System.Reflection;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Validation;

namespace Core.Container.AttributeRegistrations
{
	/// <summary>
	/// Registers every class of the assemblies marked with [Export], under the services the
	/// attribute names, after the marked classes are validated.
	/// </summary>
	public static class ReflectionRegistrations
	{
		public static void Register(IContainerBuilder builder, Assembly[] assemblies)
		{
			// Several marker types may stand in one assembly, which must be scanned once; only the
			// exported types are kept, so the attributes of the others are looked at once.
			var exportedTypes = assemblies.Distinct().SelectMany(assembly => assembly.GetTypes())
				.Where(type => type.IsDefined(typeof(ExportAttribute), false)).ToArray();

			RegistrationsValidator.ThrowExceptionIfNotValid(exportedTypes);

			foreach (var type in exportedTypes)
			{
				var exportAttribute = type.GetCustomAttribute<ExportAttribute>(false);
				var registration = builder.Register(type, exportAttribute.InstanceKind,
					GetOwned(exportAttribute.InstanceKind), exportAttribute.FeatureKey);

				foreach (var service in exportAttribute.Services)
					registration.As(service);
			}
		}

		/// <summary>
		/// The same ownership as the builder's own registration calls: a scope disposes its
		/// per-scope instances, the others are owned externally.
		/// </summary>
		private static Owned GetOwned(InstanceKind instanceKind)
		{
			return instanceKind == InstanceKind.PerLifetimeScope ? Owned.ByContainer : Owned.Externally;
		}
	}
}
