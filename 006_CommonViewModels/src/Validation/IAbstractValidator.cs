/*
 * Reports which properties it validates and returns the errors found on a given view model. It can
 * suspend and resume its reaction to changes, and RulesChanged signals rule updates.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Common.ViewModels.Validation
{
	public interface IAbstractValidator
	{
		bool IsPropertyIncludedInValidation([NotNull] string propertyName);

		[NotNull]
		IEnumerable<string> GetAllPropertiesIncludedInValidation();

		[NotNull]
		IReadOnlyCollection<ValidationError> GetErrors([NotNull] object viewModel);

		event Action RulesChanged;

		/// <summary>
		///     To make validation ignore any changes.
		/// </summary>
		void SuspendValidation();

		void ResumeValidation();
	}
}
