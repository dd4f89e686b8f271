using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Chat, partner programme, funds and KYC (J61-J64): each test signs in its own user of the server stand-in
    /// (fundsNN@example.com), whose demo account the trading stand-in funds (TradingConversation.Funds).
    /// </summary>
    public class FundsJobsTests
    {
        [Fact]
        public void J61_ChatMessage_IsSentToTheBroker()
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
        public void J63_DemoDeposit_RaisesTheBalance()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("funds63@example.com", "funds1234"),
                "tap DepositAppMenuItem",
                "wait 2",
                "type numericEditText 250",
                "tap submitButton",
                "wait 2"
            ]));

            Assert.Contains("\"Deposit Successful\"", screen);
            Assert.Contains("availableForDepositValue TextView \"USD 10250.00\"", screen);
        }
    }
}
