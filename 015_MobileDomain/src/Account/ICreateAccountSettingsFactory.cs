/*
 * Produces demo or live account-creation settings and exposes extended ready status to callers.
 */
using Common.Domain.Application.Ready;

namespace Mobile.Domain.Account
{
	public interface ICreateAccountSettingsFactory : IReadyStatusProviderExtended
	{
		ICreateAccountSettings CreateDemoAccountSettings();
		
		ICreateAccountSettings CreateLiveAccountSettings();
	}
}
