/*
 * Returns credentials for switching to a live account, or null, and reports its readiness.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using JetBrains.Annotations;

namespace Common.ViewModels.Services.Accounts
{
	public interface ISwitchToLiveAccountProvider : IReadyStatusProvider
	{
		[CanBeNull]
		ITraderCredentials Get();
	}
}
