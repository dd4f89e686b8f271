/*
 * Sends the UTM campaign data from a Firebase dynamic link to the analytic service, at most once.
 * A check runs when the monitor is built and again each time the receiver raises LinkReceived.
 * Each check waits for the analytic service to finish initializing, then reads the receiver's
 * current link and parses it. It skips the link when the link is empty, when it has no UTM data,
 * or when the data was already sent. Dispose unsubscribes from the receiver.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    [Export(InstanceKind.Single, typeof(IFirebaseDynamicLinkMonitor))]
    public class FirebaseDynamicLinkMonitor : IFirebaseDynamicLinkMonitor, IDisposable
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(FirebaseDynamicLinkMonitor));

        private readonly Common.Domain.Analytic.IAnalyticService _analyticService;
        private readonly IFirebaseDynamicLinkParser _firebaseDynamicLinkParser;
        private readonly IFirebaseUTMDataAlreadySentService _firebaseUTMDataAlreadySentService;
        private readonly IFirebaseDynamicLinksReceiver _firebaseDynamicLinksReceiver;

        public FirebaseDynamicLinkMonitor(
            IFirebaseDynamicLinksReceiver firebaseDynamicLinksReceiver,
            IFirebaseDynamicLinkParser firebaseDynamicLinkParser,
            IFirebaseUTMDataAlreadySentService firebaseUTMDataAlreadySentService,
            Common.Domain.Analytic.IAnalyticService analyticService)
        {
            _firebaseDynamicLinksReceiver = firebaseDynamicLinksReceiver;
            _firebaseDynamicLinkParser = firebaseDynamicLinkParser;
            _firebaseUTMDataAlreadySentService = firebaseUTMDataAlreadySentService;
            _analyticService = analyticService;

            _firebaseDynamicLinksReceiver.LinkReceived += OnFirebaseDynamicLinkReceived;
            // This first check handles a link the receiver already holds before any LinkReceived
            // event fires.
            TryIdentifyingServiceUsingLink();
        }

        private void OnFirebaseDynamicLinkReceived() => TryIdentifyingServiceUsingLink();

        private async void TryIdentifyingServiceUsingLink()
        {
            // Waiting on Initialization means a link that arrives early is handled only after the
            // analytic service is ready.
            await _analyticService.Initialization;

            var firebaseLink = _firebaseDynamicLinksReceiver.Link;
            if (firebaseLink.IsNullOrEmpty())
                return;

            var firebaseUtmData = _firebaseDynamicLinkParser.Parse(firebaseLink);
            if (firebaseUtmData.IsEmpty())
                return; // no UTM data, ignoring

            // The flag covers any later link, so only the first link with UTM data is sent and the
            // rest are logged here.
            if (_firebaseUTMDataAlreadySentService.IsAlreadySent)
            {
                _logger.Warn("The Firebase UTM data below is not allowed to send multiple times and will be ignored:" +
                    Environment.NewLine +
                    firebaseUtmData.JoinToString(", "));
                return; // we are not allowed to send Firebase UTM data multiple times
            }

            _analyticService.Identify(firebaseUtmData);
            // Marking comes after Identify, so if Identify throws, the data is not marked and a
            // later link can still be sent.
            _firebaseUTMDataAlreadySentService.MarkAsAlreadySent();
        }

        public void Dispose()
        {
            _firebaseDynamicLinksReceiver.LinkReceived -= OnFirebaseDynamicLinkReceived;
        }
    }
}
