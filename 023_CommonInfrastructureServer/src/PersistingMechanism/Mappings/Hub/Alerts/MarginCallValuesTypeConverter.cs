/*
 * Converts margin call dictionaries between EmailAlertType keys and int keys in both directions,
 * copying every value unchanged and casting only the key.
 */
namespace Common.Infrastructure.Server.PersistingMechanism.Mappings.Hub.Alerts
{
	using System.Collections.Generic;

	using Common.Domain.CId.Account;

	using Core.Mapper.Converters;

	class MarginCallValuesTypeConverter : ITypeConverter
	{
		public object Convert(object value)
		{
			// Input of any other type, null included, yields an empty dictionary instead of an
			// exception.
			if (!(value is Dictionary<EmailAlertType, decimal> source))
			{
				return new Dictionary<int, decimal>();
			}

			var result = new Dictionary<int, decimal>();

			foreach (var pair in source)
			{
				result[(int) pair.Key] = pair.Value;
			}

			return result;
		}

		public object ConvertBack(object value)
		{
			if (!(value is Dictionary<int, decimal> source))
			{
				return new Dictionary<EmailAlertType, decimal>();
			}

			var result = new Dictionary<EmailAlertType, decimal>();

			foreach (var pair in source)
			{
				// Keys are cast by numeric value, so an entry stored under 2 comes back under the
				// EmailAlertType whose value is 2.
				result[(EmailAlertType) pair.Key] = pair.Value;
			}

			return result;
		}

		public System.Type SourceType => typeof(Dictionary<EmailAlertType, decimal>);

		public System.Type DestinationType => typeof(Dictionary<int, decimal>);
	}
}
