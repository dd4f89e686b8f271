/*
 * Loads economic calendar events for a time range and a set of asset names over the main
 * connection, and returns them as a success or failure result. LoadAsync refuses to run unless the
 * readiness inherited from ReadyStatusWrapper is set. It then converts both interval bounds with
 * UnixTimeFormatHelper, fills the calendar request, and awaits the typed response. Finally, each
 * returned news item is translated into an IEconomicEventInfo.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.TimeFilter;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.EconomicCalendar.Loader
{
    [Export(InstanceKind.Single, typeof(Common.Infrastructure.Server.EconomicCalendar.Loader.IEconomicCalendarEventsLoader))]
    public class EconomicCalendarEventsLoader : ReadyStatusWrapper, IEconomicCalendarEventsLoader
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly INewsTranslator _newsTranslator;

        /// <summary>
        /// The connection manager is also passed to the ReadyStatusWrapper base, which supplies the
        /// IsReady flag checked in LoadAsync.
        /// </summary>
        public EconomicCalendarEventsLoader(ICIdMainConnectionManager cIdMainConnectionManager,
            INewsTranslator newsTranslator) : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _newsTranslator = newsTranslator;
        }

        public async Task<LoadingEconomicCalendarEventsResult> LoadAsync(DateTimeInterval interval,
            IEnumerable<string> assetNames, IPublicCancellationToken cancellationToken)
        {
            // A loader that is not ready throws instead of returning a failure result, so callers
            // must check readiness before calling.
            if (!IsReady) throw new System.InvalidOperationException("EconomicCalendarEventsLoader is not Ready");

            var request = new ProtoCIDGetCalendarReq
            {
                FromTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(interval.From),
                ToTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(interval.To)
            };
            // Every asset name goes into the request's Currency list. An empty sequence adds
            // nothing.
            request.Currency.AddRange(assetNames);

            var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDGetCalendarRes>(request,
                cancellationToken);
            // A failed or cancelled send returns the failure result, whose Events is null.
            if (!result.Succeed) return LoadingEconomicCalendarEventsResult.CreateFailure();

            return LoadingEconomicCalendarEventsResult.CreateSuccess(result.Response.News.SelectArray(
                _newsTranslator.ToDomain));
        }
    }

    /// <summary>
    /// Outcome of a calendar load. The private constructor means instances come only from the two
    /// factories: success carries the translated events, and failure carries null Events.
    /// </summary>
    public class LoadingEconomicCalendarEventsResult : PromiseResult
    {
        private LoadingEconomicCalendarEventsResult(bool succeed, IEconomicEventInfo[] events) : base(succeed)
        {
            Events = events;
        }

        public IEconomicEventInfo[] Events { get; }

        public static LoadingEconomicCalendarEventsResult CreateSuccess(IEconomicEventInfo[] events)
        {
            return new LoadingEconomicCalendarEventsResult(true, events);
        }

        public static LoadingEconomicCalendarEventsResult CreateFailure()
        {
            return new LoadingEconomicCalendarEventsResult(false, null);
        }
    }
}
