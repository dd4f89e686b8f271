/*
 * Checks that a type carrying ExportAttribute can be registered from that attribute, throwing on
 * the first problem found. Checks run in order: exactly one attribute, then its feature key, then
 * its listed services, then the type itself; data errors raise InvalidDataException and
 * unsupported shapes raise NotSupportedException.
 */
using System;
using System.IO;
using System.Linq;
using Core.Container.Attributes;

namespace Core.Container.Validation
{
	public static class ExportAttributeValidator
	{
		public static void ThrowExceptionIfNotValid(Type typeWithExportAttribute)
		{
			var exportedType = typeWithExportAttribute;
			var typeName = exportedType.Name;
			var exportAttributes = exportedType.GetCustomAttributes(typeof(ExportAttribute), false);

			if (exportAttributes.Length > 1)
				throw new InvalidDataException(typeName + " has more than 1 [Export] attribute");

			// Single also throws InvalidOperationException when the type has no ExportAttribute at
			// all, so callers must pass only attributed types.
			var exportAttribute = (ExportAttribute)exportAttributes.Single();

			ValidateFeatureKey(exportAttribute.FeatureKey, typeName);
			ValidateServices(exportAttribute.Services, exportedType);
			ValidateExportedType(exportedType);
		}

		private static void ValidateExportedType(Type exportedType)
		{
			if (exportedType.IsAbstract)
				throw new InvalidDataException("Type " + exportedType.Name + " cannot be exported because it is abstract");

			if (exportedType.IsGenericType)
				throw new NotSupportedException("Type " + exportedType.Name + " cannot be exported because generic types are not supported in attribute registrations");

			if (exportedType.IsNested)
				throw new NotSupportedException("Type " + exportedType.Name + " cannot be exported because it is Nested");

			// IsPublic is false for nested types, but those are reported first by the check above.
			if (!exportedType.IsPublic)
				throw new NotSupportedException("Type " + exportedType.Name + " cannot be exported because it is not Public");
		}

		private static void ValidateServices(Type[] services, Type type)
		{
			if (services.Length == 0)
				throw new InvalidDataException("Type " + type.Name + " must provide at least one service (interface)");

			foreach (var service in services)
			{
				// The exported type must implement or derive from each service it names.
				if (!service.IsAssignableFrom(type))
					throw new InvalidDataException("Type " + type.Name + " cannot export " + service.Name);

				if (service.IsGenericTypeDefinition)
					throw new NotSupportedException("Type " + service.Name + " cannot be used as Service. Open generic types are not supported in attribute registrations");
			}
		}

		/// <summary>
		/// Null means no feature key and is accepted; an empty string or any key containing a space
		/// is rejected.
		/// </summary>
		private static void ValidateFeatureKey(string featureKey, string typeName)
		{
			if (featureKey == null)
				return;

			if (featureKey == "")
				throw new InvalidDataException("Type " + typeName + " has empty FeatureKey, use null instead");

			if (featureKey.Contains(" "))
				throw new InvalidDataException("Type " + typeName + " has a space in FeatureKey \"" + featureKey + "\"");
		}
	}
}
