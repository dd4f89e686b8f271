/*
 * Attempts the switch to a live account and reports which outcome occurred.
 */
namespace Common.ViewModels.Services.Accounts
{
	public interface ISwitchToLiveAccountService
	{
		SwitchToLiveResult TryToSwitchToLive();
	}
}
