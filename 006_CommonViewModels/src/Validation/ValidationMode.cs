using System.ComponentModel;

namespace Common.ViewModels.Validation
{
	public enum ValidationMode
	{
		/// <summary>
		/// Validates on every check.
		/// </summary>
		Always = 0,

		/// <summary>
		///     Use OnPropertyChanged if an error during validation is informative.
		///     For instance if an account username is already in use, the error is informative. But if an
		///     account's password is wrong, the error is NOT informative.
		/// </summary>
		OnPropertyChanged = 1,

		/// <summary>
		///     Use OnExactPropertyChanged if an error during validation is NOT informative,
		///     and is better to show error when exact property is updated <see cref="PropertyChangedEventArgs.PropertyName" />.
		///     <para />
		///     Often it is better to validate this type of errors when save is called, but this mode is useful when
		///     <see cref="IValidationInputSources.PropertyChangedEvent" /> is not available.
		/// </summary>
		OnExactPropertyChanged = 2,
	}
}
