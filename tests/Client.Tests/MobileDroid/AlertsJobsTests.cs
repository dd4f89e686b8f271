using System.Linq;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Price alerts (J49, J50): made from the side menu's Create Price Alert form (or given in stubs/Server/data.json
    /// PriceAlerts), kept by the hub stand-in and listed on the Price Alerts tab. Prices are far from the walk's EURUSD
    /// (about 1.10) so no alert is triggered meanwhile.
    /// </summary>
    public class AlertsJobsTests
    {
        /// <summary>The new alert is listed with its symbol's digits, and so again after the app starts anew on the same install
        /// (the hub keeps it; its row is made before the symbols can be asked for). The waits name the price alone, as a
        /// screen begins with its command.</summary>
        [Fact]
        public void J49_CreatePriceAlert_ListsTheNewAlert()
        {
            var install = OnDevice.NewInstall();
            var screen = OnDevice.LastScreen(OnDevice.Run(install, ["wait 3", .. OnDevice.SignIn("newalert@example.com", "market1234"),
                "tap \"Navigate up\"", "tap \"Create Price Alert\"", OnDevice.WaitFor("symbolCurrentQuotesTextView TextView \"Bid"), "type editText 1.5", "tap createPriceAlertButton",
                OnDevice.WaitFor("\"1.50000\"")]));
            var afterRestart = OnDevice.LastScreen(OnDevice.Run(install, ["tap DecoratedTabLayout#3", OnDevice.WaitFor("\"1.50000\"")]));

            Assert.Contains("SymbolNameTextView TextView \"EURUSD\"", screen);
            Assert.Contains("ConditionTextView TextView \"Bid ≥ Price\"", screen);
            Assert.Contains("PriceTextView TextView \"1.50000\"", screen);
            Assert.Contains("PriceTextView TextView \"1.50000\"", afterRestart);
        }

        [Fact]
        public void J50_DeleteOneAlertThenAll_LeavesNone()
        {
            var transcript = OnDevice.Run(["wait 3", .. OnDevice.SignIn("delalert@example.com", "market1234"),
                "tap DecoratedTabLayout#3", OnDevice.WaitFor("PriceTextView TextView \"1.60000\""), "tap CloseButtonImageView#1", "tap CancelAllButton", "tap \"Yes\""]);
            var afterDelete = transcript.Split("\n> ").Single(s => s.StartsWith("tap CloseButtonImageView#1"));

            Assert.DoesNotContain("PriceTextView TextView \"1.5", afterDelete);
            Assert.Contains("PriceTextView TextView \"1.60000\"", afterDelete);
            Assert.DoesNotContain("PriceTextView", OnDevice.LastScreen(transcript));
        }
    }
}
