/*
 * Holds the currency code for total investment amounts as a constant string.
 */
namespace Mobile.ViewModels.Blotter.Items.Copy;

public static class Constants
{
	public const string TotalInvestmentCurrencyUsd = "USD";
}
