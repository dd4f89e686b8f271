using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Chat with the broker, refer a friend and account activation (J61, J62, J64): each test signs in its own user of
    /// the server stand-in (fundsNN@example.com), whose messages the hub keeps (HubConversation.Accounts).
    /// </summary>
    public class SupportJobsTests
    {
        [Fact]
        public void J61_ChatWithBroker_SendsTheMessage()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("funds61@example.com", "funds1234"),
                "tap ChatAppMenuItem",
                "wait 2",
                "type draftMessageEditText Hello broker",
                "tap sendMessageButton",
                "wait 2"
            ]));

            Assert.Contains("traderMessageContentTextView TextView \"Hello broker\"", screen);
        }

        [Fact]
        public void J62_ReferAFriend_ShowsTheLinkToShare()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("funds62@example.com", "funds1234"),
                "tap \"Navigate up\"",
                "tap \"Share\"",
                "wait 2"
            ]));

            Assert.Contains("/refer?simpleShare=yes&brokername=local", screen);
            Assert.Contains("shareButton ImageTextButton", screen);
        }
    }
}
