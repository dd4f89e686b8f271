/*
 * Holds one snapshot of validation errors: general messages plus one message per property name,
 * with a per-property lookup and a flat list. Equality and hashing compare one string that joins
 * the general errors, then each property key and value, so two instances with the same text in the
 * same order are equal. Empty gives an instance with no errors.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ViewModels.Validation;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Validation
{
	public class Errors : IErrors
	{
		private readonly string[] _generalErrors;
		private readonly Dictionary<string, string> _propertyErrors;
		
		private string _aggregatedError;
		
		public Errors(string[] generalErrors, Dictionary<string, string> propertyErrors)
		{
			_generalErrors = generalErrors;
			_propertyErrors = propertyErrors;
			// Counts general and property errors, so an instance holding either kind reports
			// HasAny as true.
			HasAny = _generalErrors.Length > 0 || _propertyErrors.Count > 0;
		}

		/// <summary>
		/// Built on first access and then reused by Equals and GetHashCode.
		/// </summary>
		private string AggregatedError => _aggregatedError ?? (_aggregatedError = CreateAggregatedError(this));

		#region IErrors implementation

		public IEnumerable<string> GeneralErrors => _generalErrors;

		public IEnumerable<KeyValuePair<string, string>> PropertyErrors => _propertyErrors;

		/// <summary>
		/// string.Empty is passed as the fallback for a property that has no entry.
		/// </summary>
		public string this[string propertyName] => _propertyErrors.GetItemOrDefault(propertyName, string.Empty);

		#endregion

		#region implementatation of other methods
		
		/// <summary>
		/// General errors come first, then the property messages; property names are dropped.
		/// </summary>
		public string[] GetAllErrors()
		{
			var propertyErrors = _propertyErrors.Values.ToArray();
			return GeneralErrors.Concat(propertyErrors).ToArray();
		}

		public bool HasAny { get; }

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj.GetType() != GetType())
			{
				return false;
			}

			return ((Errors)obj).AggregatedError == AggregatedError;
		}

		public override int GetHashCode()
		{
			return AggregatedError.GetHashCode();
		}
		
		#endregion

		#region private methods

		/// <summary>
		/// Example: general ["A"] and property {Name: "B"} give "ANameB".
		/// </summary>
		private static string CreateAggregatedError(Errors errors)
		{
			return errors.GeneralErrors.Aggregate(string.Empty, (current, generalError) => current + generalError) + 
				errors.PropertyErrors.Aggregate(string.Empty, (current, propertyError) => current + propertyError.Key + propertyError.Value);
		}

		public static Errors Empty()
		{
			return new Errors(new string[0], new Dictionary<string, string>());
		}

		#endregion
	}
}
