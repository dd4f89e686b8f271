/*
 * Serves as a dictionary key for a nested indicator, made from its chart source, indicator type
 * and parameter values. Two keys are equal when their chart sources are equal, their types are the
 * same, and both parameter dictionaries hold the same names with equal values. The hash code is
 * built from the same three parts.
 */
using System.Collections.Generic;
using Mobile.CrossDomain.MarketApi;

namespace Mobile.CrossDomain.Indicator
{
	public class SmallIndicatorWrapperKey
	{
		readonly ISmallChartSource _chartSource;
		readonly System.Type _clrIndicatorType;
		readonly Dictionary<string, object> _parameterValues;

		public SmallIndicatorWrapperKey(ISmallChartSource chartSource, System.Type clrIndicatorType, Dictionary<string, object> parameterValues)
		{
			_chartSource = chartSource;
			_clrIndicatorType = clrIndicatorType;
			_parameterValues = parameterValues;
		}

		bool Equals(SmallIndicatorWrapperKey other)
		{
			return Equals(_chartSource, other._chartSource)
			       && _clrIndicatorType == other._clrIndicatorType
			       && ParametersEquals(_parameterValues, other._parameterValues);
		}

		/// <summary>
		/// The count check plus a lookup of each name compares the parameter sets regardless of
		/// insertion order.
		/// </summary>
		bool ParametersEquals(Dictionary<string, object> parameterValues, Dictionary<string, object> otherParameterValues)
		{
			if (parameterValues.Count != otherParameterValues.Count)
				return false;

			foreach (var parameter in parameterValues)
			{
				if (!otherParameterValues.TryGetValue(parameter.Key, out var value))
					return false;

				// Values are compared with the static object.Equals, so two null values match and
				// others use their own Equals.
				if (!Equals(parameter.Value, value))
					return false;
			}

			return true;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
				return false;

			if (ReferenceEquals(this, obj))
				return true;

			// An exact type match is required, so an instance of a derived type never equals a
			// base key.
			if (obj.GetType() != GetType())
				return false;

			return Equals((SmallIndicatorWrapperKey) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var result = _chartSource != null ? _chartSource.GetHashCode() : 0;
				result = result * 397 ^ (_clrIndicatorType != null ? _clrIndicatorType.GetHashCode() : 0);
				// Only the parameter values enter the hash, not their names. Each step multiplies
				// by 397 and XORs the next value's hash, and a null value adds 0.
				foreach (var value in _parameterValues.Values)
					result = result * 397 ^ (value != null ? value.GetHashCode() : 0);
				return result;
			}
		}
	}
}
