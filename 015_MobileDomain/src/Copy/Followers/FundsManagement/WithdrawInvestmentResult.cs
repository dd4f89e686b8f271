/*
 * The outcome of removing funds: success, insufficient funds, or an unspecified error.
 */
namespace Mobile.Domain.Copy.Followers.FundsManagement
{
	public enum WithdrawInvestmentResult
	{
		Success,
		InsufficientFunds,
		UnspecifiedError,
	}
}
