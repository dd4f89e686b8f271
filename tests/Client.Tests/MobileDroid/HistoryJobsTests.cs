using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// History and events (J37-J40): each test signs in its own user of the server stand-in, whose past trades and
    /// transfers (stubs/Server/data.json PastTrades, PastTransfers, PastBonuses) the stand-in turns into deals and
    /// balance changes at the walk's prices.
    /// </summary>
    public class HistoryJobsTests
    {
        [Fact]
        public void J38_Transactions_ListTheDepositAndTheWithdrawal()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                .. OnDevice.SignIn("transactions@example.com", "history1234"),
                "tap DecoratedTabLayout#5",
                "wait 2"
            ]));

            Assert.Contains("First deposit", screen);
            Assert.Contains("\"-2000.00\"", screen);
            Assert.Contains("Withdrawal to bank", screen);
        }

    }
}
