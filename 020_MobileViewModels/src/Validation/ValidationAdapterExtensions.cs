using System.Collections.Generic;
using System.Linq;
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Validation
{
	public static class ValidationAdapterExtensions
	{
		/// <summary>
		/// A snapshot of the errors the adapter shows now: one message per validated property, so
		/// the adapter's mode decides whether an untouched field already shows its error.
		/// </summary>
		public static IErrors GetErrors(this ValidationAdapter validationAdapter)
		{
			var propertyErrors = new Dictionary<string, string>();

			foreach (var propertyName in validationAdapter.GetPropertiesIncludedInValidation().Distinct())
			{
				var error = validationAdapter.GetError(propertyName);
				if (!string.IsNullOrEmpty(error))
				{
					propertyErrors[propertyName] = error;
				}
			}

			return new Errors(new string[0], propertyErrors);
		}
	}
}
