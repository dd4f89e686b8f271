using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Chat with the broker, refer a friend and become a strategy provider (J61, J62, J60): each test signs in its own user
    /// of the server stand-in (fundsNN@example.com), whose messages the hub keeps (HubConversation.Accounts); what the app
    /// shares or mails goes to the device's share sheet or mail app, which prints it.
    /// </summary>
    public class SupportJobsTests
    {
        /// <summary>
        /// A picture from the gallery sent with a text, then a file from the device's files; a new install reads them from
        /// the hub's history, and the picture, downloaded, opens. Back from the chat returns to the trading screen.
        /// </summary>
        [Fact]
        public void J61_ChatWithBroker_SendsAPictureWithTextAndAFile_ShownInTheHistory()
        {
            string[] chat = ["wait 3", .. OnDevice.SignIn("funds61@example.com", "funds1234"), "tap ChatAppMenuItem", "wait 2"];
            var sent = OnDevice.Run([.. chat, "tap attachFileButton", "tap add_image_container", "type draftMessageEditText Hello broker",
                "tap sendMessageButton", OnDevice.WaitFor("ChatMessageAttachmentName"), "tap attachFileButton", "tap add_file_container",
                "tap sendMessageButton", "wait 5", "back", "wait 1"]);
            var history = OnDevice.Run([.. chat, OnDevice.WaitFor("traderMessageContentTextView TextView \"Hello broker\""),
                "tap ChatMessageAttachmentIconContainer#1", OnDevice.WaitFor("ChatMessageAttachmentImagePreview"),
                "tap ChatMessageAttachmentIconContainer#1", "wait 2"]);

            Assert.Contains("[device] pick photo", sent);
            Assert.Contains("[device] pick file", sent);
            Assert.Contains("TradeAppMenuItem TextView \"Trade\" (selected)", OnDevice.LastScreen(sent));
            var screen = OnDevice.LastScreen(history);
            Assert.Equal(2, screen.Split("ChatMessageAttachmentName TextView \"document.png\"").Length - 1);
            Assert.Matches("ChatMessageAttachmentName TextView \"document.png\"\n(.*\n){0,4}.*traderMessageContentTextView TextView \"Hello broker\"", screen);
            Assert.Matches(@"\[device\] open chooser content://.*\.png \(image/png\)", history);
        }

        [Fact]
        public void J62_ReferAFriend_SharesTheLink()
        {
            var transcript = OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("funds62@example.com", "funds1234"),
                "tap \"Navigate up\"",
                "tap \"Share\"",
                "wait 2",
                "tap shareButton",
                "wait 1"
            ]);

            Assert.Matches(@"\[device\] share text/plain .*\n.*/refer\?simpleShare=yes&brokername=local", transcript);
        }

        [Fact]
        public void J60_BecomeStrategyProvider_SharesTheLinkAndMailsCopyHelp()
        {
            var transcript = OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("funds60@example.com", "funds1234"),
                "wait 3",
                "tap btnNotNow",
                "tap \"Navigate up\"",
                "tap \"Copy View Become Strategy Provider\"",
                "wait 2",
                "tap ShareButton",
                "back",
                "wait 1",
                "tap CopyAppMenuItem",
                "wait 2",
                "tap helpClickView",
                "wait 2",
                "tap sendEmailButtonContainer",
                "wait 2"
            ]);

            Assert.Contains("[device] share text/plain http://127.0.0.1:", transcript);
            Assert.Contains("/copy/account/3007060-local", transcript);
            Assert.Contains("[device] open mail to copy@platform.example \"Copy 7120 Question About Miri Nex Copy\"", transcript);
        }
    }
}
