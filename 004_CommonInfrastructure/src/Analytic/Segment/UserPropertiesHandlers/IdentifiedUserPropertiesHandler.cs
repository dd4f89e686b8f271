/*
 * Passes personal and device properties to Segment only once a user id is known, and reports
 * through the dev-fail service any personal property sent without one.
 */
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers
{
	public class IdentifiedUserPropertiesHandler : IUserPropertiesHandler
	{
		private readonly IAwaitIdentificationUserPropertiesHandler _awaitIdentificationUserPropertiesHandler;
		private readonly IDevFailService _devFailService;
		private readonly string[] _identifiedUserPropertyKeys =
		{
			"email",
			"$first_name",
			"$last_name",
			"registrationDate",
			"$android_devices",
			"$ios_devices"
		};

		public IdentifiedUserPropertiesHandler(IAwaitIdentificationUserPropertiesHandler awaitIdentificationUserPropertiesHandler,
			IDevFailService devFailService)
		{
			_awaitIdentificationUserPropertiesHandler = awaitIdentificationUserPropertiesHandler;
			_devFailService = devFailService;
		}

		public Dictionary<string, object> Handle(Dictionary<string, object> properties, string userId)
		{
			var identifiedUserProperties = properties
				.Where(property => _identifiedUserPropertyKeys.Contains(property.Key))
				.ToDictionary(pair => pair.Key, pair => pair.Value);

			// Fails only if some matched key is not held back by the await-identification handler:
			// without a user id, {email} triggers FailIfNeeded, while {$ios_devices} alone is
			// dropped here and kept by that other handler.
			if (userId.IsNullOrEmpty() && identifiedUserProperties.Any(property => !_awaitIdentificationUserPropertiesHandler.AwaitIdentificationUserPropertyKeys.Contains(property.Key)))
			{
				_devFailService.FailIfNeeded(identifiedUserProperties.Keys.JoinToString(", ") + " - requires identified user id.");
				return new Dictionary<string, object>();
			}

			// With no user id, nothing is returned even when no failure was raised.
			return userId.IsNullOrEmpty() ? new Dictionary<string, object>() : identifiedUserProperties;
		}
	}
}
