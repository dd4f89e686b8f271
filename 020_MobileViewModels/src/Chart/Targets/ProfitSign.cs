/*
 * Sign of a profit value as a two-member enum, positive or negative.
 */
namespace Mobile.ViewModels.Chart.Targets
{
	public enum ProfitSign
	{
		Positive,
		Negative
	}
}
