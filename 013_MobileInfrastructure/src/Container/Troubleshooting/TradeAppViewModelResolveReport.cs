/*
 * Holds the text of the latest resolve report; it stays empty until the first report is built.
 */
namespace Mobile.Infrastructure.Container.Troubleshooting {
	public static class TradeAppViewModelResolveReport {
		public static string LastReport = "";
	}
}
