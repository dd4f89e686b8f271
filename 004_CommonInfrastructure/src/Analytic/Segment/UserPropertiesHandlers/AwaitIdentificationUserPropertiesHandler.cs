/*
 * Holds device and campaign properties until a user id is known. Without a user id it stores them
 * and returns nothing. With one, it merges the stored values under the current ones, returns the
 * result renamed to campaign names, and empties the store. It applies the same rule that Firebase
 * data displaces attribution-system data, with its own flag, which is updated only on calls that
 * have a user id. The identified-user handler reads its key list.
 */
using Core.Framework.Extension.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers
{
	public class AwaitIdentificationUserPropertiesHandler : IAwaitIdentificationUserPropertiesHandler, IUserPropertiesHandler
	{
		private readonly Dictionary<string, object> _scheduledProperties = new Dictionary<string, object>();
		/// <summary>
		/// Keys are matched after mapping, so Firebase and attribution-system names match through
		/// their campaign names.
		/// </summary>
		public string[] AwaitIdentificationUserPropertyKeys { get; } =
		{
			"$android_devices",
			"$ios_devices",
			"campaignSource",
			"campaignMedium",
			"campaignName",
			"campaignTerm",
			"campaignGclid"
		};

		public Dictionary<string, object> Handle(Dictionary<string, object> properties, string userId)
		{
			var awaitIdentificationUserProperties = properties
				.Where(pair => IsIdentificationUserProperty(pair.Key))
				.ToDictionary(pair => pair.Key, pair => pair.Value);

			if (userId.HasChars())
			{
				// Values in the current call win over scheduled ones; the store is cleared so
				// scheduled values are sent only once.
				AddScheduledProperties(awaitIdentificationUserProperties);
				
				// Checked after the merge, so Firebase keys that were scheduled earlier also
				// count.
				var isFirebaseDataSending = awaitIdentificationUserProperties.Keys.Any(property => property == CustomProperties.FirebaseUtmSource
								|| property == CustomProperties.FirebaseUtmMedium
								|| property == CustomProperties.FirebaseUtmCampaign
								|| property == CustomProperties.FirebaseUtmTerm
								|| property == CustomProperties.FirebaseUtmGclid);

				// For example, after an unidentified call scheduled {$ios_devices: x}, a call with
				// user "u" and {campaignName: y} returns {campaignName: y, $ios_devices: x}.
				var result = awaitIdentificationUserProperties
					.Where(pair => IgnoreAttributionSystemsDataIfNeeded(pair, isFirebaseDataSending))
					.ToDictionary(pair => CustomProperties.ToAnalyticProperty(pair.Key), pair => pair.Value);

				_isFirebaseDataSent = _isFirebaseDataSent || isFirebaseDataSending;

				return result;
			}
			
			// Stored values accumulate across unidentified calls, and a later value replaces an
			// earlier one with the same key.
			Schedule(awaitIdentificationUserProperties);

			return new Dictionary<string, object>();
		}

		/// <summary>
		/// Set only on calls with a user id, so Firebase keys that are still only scheduled do not
		/// block attribution-system data yet.
		/// </summary>
		private bool _isFirebaseDataSent;

		private bool IgnoreAttributionSystemsDataIfNeeded(KeyValuePair<string, object> pair, bool isFirebaseDataSending)
		{
			var isAttributionSystemsProperty = pair.Key == CustomProperties.AttributionSystemsCampaignSource
			                                   || pair.Key == CustomProperties.AttributionSystemsCampaignMedium
			                                   || pair.Key == CustomProperties.AttributionSystemsCampaignName
			                                   || pair.Key == CustomProperties.AttributionSystemsCampaignTerm
			                                   || pair.Key == CustomProperties.AttributionSystemsCampaignGclid;

			if (!isAttributionSystemsProperty)
			{
				return true;
			}

			// Drops attribution-system data when Firebase data is present now or was present in
			// any earlier identified call.
			return !isFirebaseDataSending && !_isFirebaseDataSent;
		}

		private bool IsIdentificationUserProperty(string property)
		{
			var analyticProperty = CustomProperties.ToAnalyticProperty(property);

			return AwaitIdentificationUserPropertyKeys.Contains(analyticProperty);
		}

		private void AddScheduledProperties(IDictionary<string, object> awaitIdentificationUserProperties)
		{
			_scheduledProperties.ForEach(pair =>
			{
				if (!awaitIdentificationUserProperties.ContainsKey(pair.Key))
				{
					awaitIdentificationUserProperties[pair.Key] = pair.Value;
				}
			});

			_scheduledProperties.Clear();
		}

		private void Schedule(Dictionary<string, object> awaitIdentificationUserProperties)
		{
			awaitIdentificationUserProperties.ForEach(pair =>
			{
				_scheduledProperties[pair.Key] = pair.Value;
			});
		}
	}
}
