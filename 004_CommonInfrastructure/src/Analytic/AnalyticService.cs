/*
 * Turns each domain analytic event into internal events through a handler cached per concrete
 * event type, and forwards them to the Segment service. The Segment service learns the user id
 * from Identify, and Track then reads it. An internal event whose "userId" property is present but
 * null is dropped with a warning. Initialize must run once: it initializes the Segment service and
 * then completes the Initialization task that callers can await. CustomProperties maps both
 * Firebase and attribution-system property names onto the same five campaign names that the
 * user-property handlers filter on.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Infrastructure.Analytic.Events.Handlers;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using Common.Infrastructure.Analytic.Segment;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Common.Infrastructure.Analytic
{
	[Export(InstanceKind.Single, typeof(IAnalyticService))]
	public class AnalyticService : IAnalyticService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AnalyticService));

		/// <summary>
		/// Caches handlers by runtime type, so each event type gets a handler from the factory only
		/// the first time it is tracked and reuses it afterwards.
		/// </summary>
		private readonly Dictionary<Type, IAnalyticEventHandler> _handlers = new Dictionary<Type, IAnalyticEventHandler>();

		/// <summary>
		/// The factory is resolved only on the first Track call that meets an uncached event type.
		/// </summary>
		private readonly Lazy<IAnalyticEventHandlersFactory> _analyticEventHandlersFactory;
		private readonly ISegmentService _segmentService;
		/// <summary>
		/// Completed only by Initialize, so anything awaiting Initialization waits until the
		/// Segment service has been initialized.
		/// </summary>
		private readonly TaskCompletionSource<object> _taskCompletionSource;

		public AnalyticService(Lazy<IAnalyticEventHandlersFactory> analyticEventHandlersFactory,
			ISegmentService segmentService)
		{
			_analyticEventHandlersFactory = analyticEventHandlersFactory;
			_segmentService = segmentService;

			_taskCompletionSource = new TaskCompletionSource<object>();
		}

		public void Track(IAnalyticEvent analyticEvent)
		{
			var eventType = analyticEvent.GetType();
			var isAnonymousEvent = analyticEvent is IAnalyticAnonymousEvent;

			var handler = _handlers.GetOrCreateItem(eventType, () => _analyticEventHandlersFactory.Value.Create(eventType));

			foreach (var internalEvent in handler.Handle(analyticEvent))
			{
				// Only events that carry a "userId" property are checked; an event with no such
				// property passes through, while one with userId = null is skipped.
				var userIdError = internalEvent.Properties.FirstOrDefault(property => property.Name == "userId");

				if (userIdError != null && userIdError.Value == null)
				{
					_logger.Warn(internalEvent.Name + " non-anonymous event was ignored because UserId is null");
					
					continue;
				}

				_segmentService.Track(internalEvent, isAnonymousEvent);
			}
		}

		public Task Initialization => _taskCompletionSource.Task;

		public void Initialize()
		{
			_segmentService.Initialize();

			// SetResult throws if the task is already completed, so a second Initialize call fails
			// after reinitializing the Segment service.
			_taskCompletionSource.SetResult(null);
		}

		public void Identify(Dictionary<string, object> userProperties)
		{
			_segmentService.Identify(userProperties);
		}

		public void Reset()
		{
			_segmentService.Reset();
		}
	}

	public static class CustomProperties
	{
		public const string FirebaseUtmSource = nameof(FirebaseUtmSource);
		public const string FirebaseUtmMedium = nameof(FirebaseUtmMedium);
		public const string FirebaseUtmCampaign = nameof(FirebaseUtmCampaign);
		public const string FirebaseUtmTerm = nameof(FirebaseUtmTerm);
		public const string FirebaseUtmGclid = nameof(FirebaseUtmGclid);
		
		public const string AttributionSystemsCampaignSource = nameof(AttributionSystemsCampaignSource);
		public const string AttributionSystemsCampaignMedium = nameof(AttributionSystemsCampaignMedium);
		public const string AttributionSystemsCampaignName = nameof(AttributionSystemsCampaignName);
		public const string AttributionSystemsCampaignTerm = nameof(AttributionSystemsCampaignTerm);
		public const string AttributionSystemsCampaignGclid = nameof(AttributionSystemsCampaignGclid);
		
		/// <summary>
		/// Each Firebase key and its attribution-system counterpart map to the same name, so the
		/// two sources collide and the handlers must choose one.
		/// </summary>
		private static readonly Dictionary<string, string> _customPropertiesMap = new Dictionary<string, string>
		{
			[FirebaseUtmSource] = "campaignSource",
			[FirebaseUtmMedium] = "campaignMedium",
			[FirebaseUtmCampaign] = "campaignName",
			[FirebaseUtmTerm] = "campaignTerm",
			[FirebaseUtmGclid] = "campaignGclid",
			
			[AttributionSystemsCampaignSource] = "campaignSource",
			[AttributionSystemsCampaignMedium] = "campaignMedium",
			[AttributionSystemsCampaignName] = "campaignName",
			[AttributionSystemsCampaignTerm] = "campaignTerm",
			[AttributionSystemsCampaignGclid] = "campaignGclid"
		};

		/// <summary>
		/// Unmapped names come back unchanged: "FirebaseUtmTerm" becomes "campaignTerm", while
		/// "email" stays "email".
		/// </summary>
		public static string ToAnalyticProperty(string property) => _customPropertiesMap.TryGetValue(property, out var analyticProperty) ? analyticProperty : property;
	}
}
