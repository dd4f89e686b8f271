/*
 * Sends identify and track calls to the Segment API wrapper, but only when the build configuration
 * has a Segment token. Initialize fetches the anonymous id and initializes the wrapper. Identify
 * takes the user id from the "userId" property and merges the output of the user-property
 * handlers. It removes personal data unless the configuration allows it, then identifies under the
 * user id, or the anonymous id when there is none. Track reads the identified user id that
 * Identify stored. Reset clears it and keeps the anonymous id.
 */
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
using Common.Infrastructure.Analytic.Segment.Api;
using Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Infrastructure.Analytic.Segment
{
	[Export(InstanceKind.Single, typeof(ISegmentService))]
	public class SegmentService : ISegmentService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SegmentService));
		
		private readonly IAnalyticsAnonymousIdProvider _analyticsAnonymousIdProvider;
		private readonly IBuildConfiguration _buildConfiguration;
		/// <summary>
		/// When false, Initialize, Identify and Track return at once, but Reset still clears the
		/// identified user id.
		/// </summary>
		private readonly bool _isAllowed;
		private readonly ISegmentApiWrapper _segmentApiWrapper;
		private readonly IUserPropertiesHandlersFactory _userPropertiesHandlersFactory;
		private readonly string _segmentKey;
		private readonly string[] _personalDataPropertyKeys = 
		{
			"email",
			"$first_name",
			"$last_name"
		};
		private IReadOnlyCollection<IUserPropertiesHandler> _userPropertiesHandlers;

		/// <summary>
		/// Created on first Identify and reused, so state the handlers keep, such as scheduled
		/// properties and Firebase flags, persists across Identify calls.
		/// </summary>
		private IReadOnlyCollection<IUserPropertiesHandler> UserPropertiesHandlers => _userPropertiesHandlers ?? (_userPropertiesHandlers = _userPropertiesHandlersFactory.CreateUserPropertiesHandlers());
		
		private string _anonymousId;
		private string _identifiedUserId;

		public SegmentService(IBuildConfiguration buildConfiguration,
			IAnalyticsAnonymousIdProvider analyticsAnonymousIdProvider,
			ISegmentApiWrapper segmentApiWrapper,
			IUserPropertiesHandlersFactory userPropertiesHandlersFactory)
		{
			_buildConfiguration = buildConfiguration;
			_analyticsAnonymousIdProvider = analyticsAnonymousIdProvider;
			_segmentApiWrapper = segmentApiWrapper;
			_userPropertiesHandlersFactory = userPropertiesHandlersFactory;

			_segmentKey = _buildConfiguration.SegmentToken;
			_isAllowed = _segmentKey.HasChars();
		}

		public void Initialize()
		{
			if (!_isAllowed)
				return;

			_logger.Info("Initialize.");
			
			_anonymousId = _analyticsAnonymousIdProvider.GetAnonymousId();

			_segmentApiWrapper.Initialize(_segmentKey);

			_logger.Info("Segment analytics initialized. AnonymousId: " + _anonymousId);
		}

		public void Identify(Dictionary<string, object> userProperties)
		{
			if (!_isAllowed)
				return;

			InitIdentifiedUserIdIfNeeded(userProperties);

			// When several handlers return the same key, the value from the later handler in
			// factory order wins, so for "campaignSource" returned by both the
			// await-identification and anonymous handlers, the anonymous handler's value is kept.
			var customProperties =
				UserPropertiesHandlers
				.SelectMany(handler => handler.Handle(userProperties, _identifiedUserId))
				.GroupBy(e => e.Key)
				.ToDictionary(g => g.Key, g => g.Last().Value);

			var analyticEventProperties = GetAllowedAnalyticEventProperties(customProperties);

			// The user id change has already been applied even when no identify call is made.
			if(!analyticEventProperties.Any())
				return;

			var sendAnonymousSegmentEvents = _buildConfiguration.SendAnonymousSegmentEvents;
			// True when no user id has been identified.
			var isIdentifyIdUserId = _identifiedUserId == null;
			var isSentToSegment = !isIdentifyIdUserId || sendAnonymousSegmentEvents;
			var identificationMessage = isIdentifyIdUserId ? $"anonymousId: {_anonymousId}" : $"identifiedUserId: {_identifiedUserId}";

			_logger.Info($"{nameof(Identify)}. {identificationMessage}, SendAnonymousSegmentEvents: {sendAnonymousSegmentEvents}, isSentToSegment: {isSentToSegment}");

			if (isSentToSegment)
				_segmentApiWrapper.Identify(_identifiedUserId ?? _anonymousId, analyticEventProperties, "All");
		}
		
		public void Track(IInternalAnalyticEvent analyticEvent, bool isAnonymousEvent)
		{
			if(!_isAllowed)
				return;
			
			var eventName = analyticEvent.Name;
			// Anonymous events go out with a null userId and only the anonymous id.
			var userId = isAnonymousEvent ? null : _identifiedUserId;
			
			var sendAnonymousSegmentEvents = _buildConfiguration.SendAnonymousSegmentEvents;
			// Non-anonymous events are always sent, even when no user has been identified and
			// userId is null.
			var isSentToSegment = !isAnonymousEvent || sendAnonymousSegmentEvents;
			var identificationMessage = isAnonymousEvent ? $"anonymousId: {_anonymousId}" : $"userId: {userId}";

			_logger.Info($"{nameof(Track)}. eventName: {eventName}, {identificationMessage}, SendAnonymousSegmentEvents: {sendAnonymousSegmentEvents}, isSentToSegment: {isSentToSegment}");

			if (isSentToSegment)
				_segmentApiWrapper.Track(userId, _anonymousId, eventName, analyticEvent.Properties, "All");
		}

		public void Reset()
		{
			_logger.Info(nameof(Reset));
			
			// The anonymous id is kept, so events after Reset are still tied to the same anonymous
			// id.
			_identifiedUserId = null;
		}

		private void InitIdentifiedUserIdIfNeeded(IDictionary<string, object> userProperties)
		{
			// An absent key leaves the current identified id untouched.
			if (!userProperties.TryGetValue("userId", out var userIdRaw))
				return;

			// A non-string value makes the cast throw; a null value clears the identified user id.
			var userIdNew = (string)userIdRaw;

			if (userIdNew != _identifiedUserId)
			{
				_logger.Info("Identify with new userId: " + userIdNew.ToStringOrNullValue("<NULL>") + ". Old value: " + _identifiedUserId.ToStringOrNullValue("<NULL>"));

				_identifiedUserId = userIdNew;
			}

			// Removed from the caller's dictionary, so no handler ever sees "userId" and the
			// caller's dictionary is changed.
			userProperties.Remove("userId");
		}

		private AnalyticEventProperty[] GetAllowedAnalyticEventProperties(Dictionary<string, object> userProperties)
		{
			// Drops "email", "$first_name" and "$last_name" unless SendPersonalDataToAnalytics is
			// set.
			return userProperties
				.Where(pair => _buildConfiguration.SendPersonalDataToAnalytics || !_personalDataPropertyKeys.Contains(pair.Key))
				.Select(pair => new AnalyticEventProperty(pair.Key, pair.Value))
				.ToArray();
		}
	}
}
