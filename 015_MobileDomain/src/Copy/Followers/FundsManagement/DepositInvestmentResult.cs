/*
 * The outcome of adding funds: success, not enough money, or an unspecified error.
 */
namespace Mobile.Domain.Copy.Followers.FundsManagement
{
	public enum DepositInvestmentResult
	{
		Success,
		NotEnoughMoney,
		UnspecifiedError,
	}
}
