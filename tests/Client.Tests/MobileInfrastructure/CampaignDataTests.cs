using Client.Tests.Support;
using Common.Domain.Analytic;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Infrastructure.Analytic.Monitors.CampaignData;
using Xunit;

namespace Client.Tests.MobileInfrastructure
{
    public class CampaignDataTests
    {
        [Fact]
        public void LinkWithoutUtmValues_IsNotSent_AndLeavesRoomForALaterOne()
        {
            var receiver = Fake<IFirebaseDynamicLinksReceiver>.Create((method, args) => method.Name == "get_Link" ? "https://example.com/app?ref=1" : null);
            var sent = Fake<IFirebaseUTMDataAlreadySentService>.Create();
            var analytics = Fake<IAnalyticService>.Create();

            new FirebaseDynamicLinkMonitor(receiver.Instance, new FirebaseDynamicFirebaseDynamicLinkParser(), sent.Instance, analytics.Instance);

            Assert.Empty(analytics.CallsOf(nameof(IAnalyticService.Identify)));
            Assert.Empty(sent.CallsOf(nameof(IFirebaseUTMDataAlreadySentService.MarkAsAlreadySent)));
        }
    }
}
