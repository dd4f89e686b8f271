/*
 * Validates every ExportAttribute-marked type in a set: each type alone through
 * ExportAttributeValidator, then all of them together so that no service is exported by more than
 * one attribute. Types without the attribute are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Container.Extensions;

namespace Core.Container.Validation
{
	public static class RegistrationsValidator
	{
		public static void ThrowExceptionIfNotValid(Type[] types)
		{
			// Only directly declared attributes count, since inherited lookup is off.
			var exportedTypes = types.Where(t => t.GetCustomAttributes(typeof(ExportAttribute), false).Any()).ToArray();
			
			foreach (var exportedType in exportedTypes)
				ExportAttributeValidator.ThrowExceptionIfNotValid(exportedType);

			ThrowExceptionIfServicesAreDuplicated(exportedTypes);
		}

		private static void ThrowExceptionIfServicesAreDuplicated(Type[] exportedTypes)
		{
			// Each type has already passed the one-attribute check, so Single finds exactly one.
			var exportAttributes = exportedTypes.Select(GetExportAttribute).ToArray();
			var duplicatedServices = GetDuplicatedServices(exportAttributes);
			if (duplicatedServices.Any())
			{
				var duplicatedServiceNames = duplicatedServices.Select(t => t.Name).JoinToString(", ");
				throw new NotSupportedException($"The following services registered with ExportAttribute more than once: {duplicatedServiceNames}{Environment.NewLine}" +
												$"For advanced registrations use AssemblyModules instead of attributes");
			}
		}

		private static ExportAttribute GetExportAttribute(Type exportedType)
		{
			var exportAttributes = exportedType.GetCustomAttributes(typeof(ExportAttribute), false);
			return (ExportAttribute)exportAttributes.Single();
		}

		/// <summary>
		/// Removing one occurrence of each distinct service leaves only the surplus. Example:
		/// services A, B, A, A become A, A, so A appears in the error message once per extra
		/// export.
		/// </summary>
		private static Type[] GetDuplicatedServices(ExportAttribute[] exportAttributes)
		{
			var duplicatedRegistrations = exportAttributes.SelectMany(r => r.Services).ToArray();
			var duplicatedRegistrationsDistinct = duplicatedRegistrations.Distinct().ToArray();
			var duplicatedRegistrationsCopy = duplicatedRegistrations.ToList();

			foreach (var registration in duplicatedRegistrationsDistinct)
				duplicatedRegistrationsCopy.Remove(registration);

			return duplicatedRegistrationsCopy.ToArray();
		}
	}
}
