/*
 * The outcomes are a failure, a switched trading account, or an opened window for creating a live
 * account.
 */
namespace Common.ViewModels.Services.Accounts
{
	public enum SwitchToLiveResult
	{
		Failed,
		SwitchedTradingAccountAccount,
		OpenedCreateLiveAccountWindow,
	}
}
