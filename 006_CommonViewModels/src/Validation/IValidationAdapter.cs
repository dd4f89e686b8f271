/*
 * Exposes the current validation errors, an error for a single property that may be null, and the
 * validated properties. ErrorsChanged signals updates.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Common.ViewModels.Validation
{
	public interface IValidationAdapter : IDisposable
	{
		event Action ErrorsChanged;

		[NotNull]
		IEnumerable<string> Errors { get; }

		[CanBeNull]
		string GetError([NotNull] string propertyName);

		[NotNull]
		IEnumerable<string> GetPropertiesIncludedInValidation();

		[CanBeNull]
		string GetErrorForAllProperties([CanBeNull] string propertyName);
	}
}
