/*
 * Selects campaign properties for Segment identify whether or not a user is identified, renaming
 * Firebase and attribution-system keys to the shared campaign names. Attribution-system values are
 * dropped when the current call has any Firebase key or any earlier call had one.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers
{
	public class AnonymousUserPropertiesHandler : IUserPropertiesHandler
	{
		public Dictionary<string, object> Handle(Dictionary<string, object> properties, string userId)
		{
			// Checks raw keys before renaming, because after mapping the Firebase and attribution
			// names can no longer be told apart.
			var isFirebaseDataSending = properties.Keys
				.Any(property => property == CustomProperties.FirebaseUtmSource
								|| property == CustomProperties.FirebaseUtmMedium
								|| property == CustomProperties.FirebaseUtmCampaign
								|| property == CustomProperties.FirebaseUtmTerm
								|| property == CustomProperties.FirebaseUtmGclid);

			// For example, {FirebaseUtmSource: "a", AttributionSystemsCampaignSource: "b", email:
			// "e"} yields {campaignSource: "a"}, because email is not a campaign key and the
			// attribution value is dropped.
			var result = properties
				.Where(pair => IsAnonymousUserProperty(pair.Key, isFirebaseDataSending))
				.ToDictionary(pair => CustomProperties.ToAnalyticProperty(pair.Key), pair => pair.Value);

			// This is set after filtering and, once true, stays true for every later call.
			_isFirebaseDataSent = _isFirebaseDataSent || isFirebaseDataSending;

			return result;
		}

		private readonly string[] _anonymousUserPropertyKeys =
		{
			"campaignSource",
			"campaignMedium",
			"campaignName",
			"campaignTerm",
			"campaignGclid"
		};

		/// <summary>
		/// Remembers whether any earlier call carried Firebase campaign data.
		/// </summary>
		private bool _isFirebaseDataSent;

		private bool IsAnonymousUserProperty(string property, bool isFirebaseDataSending)
		{
			var analyticProperty = CustomProperties.ToAnalyticProperty(property);

			// A key passes only if its mapped name is one of the five campaign names, and for
			// attribution-system keys only if no Firebase data is involved.
			return _anonymousUserPropertyKeys.Contains(analyticProperty) && IgnoreAttributionSystemsDataIfNeeded(property, isFirebaseDataSending);
		}

		private bool IgnoreAttributionSystemsDataIfNeeded(string property, bool isFirebaseDataSending)
		{
			var isAttributionSystemsProperty = property == CustomProperties.AttributionSystemsCampaignSource
												|| property == CustomProperties.AttributionSystemsCampaignMedium
												|| property == CustomProperties.AttributionSystemsCampaignName
												|| property == CustomProperties.AttributionSystemsCampaignTerm
												|| property == CustomProperties.AttributionSystemsCampaignGclid;

			if (!isAttributionSystemsProperty)
			{
				return true;
			}

			// With no Firebase key now and none ever before, attribution-system values pass
			// through.
			return !isFirebaseDataSending && !_isFirebaseDataSent;
		}
	}
}
