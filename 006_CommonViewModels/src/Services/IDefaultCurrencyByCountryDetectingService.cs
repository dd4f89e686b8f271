/*
 * Picks a default currency name for a country, separately for demo accounts and live accounts.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Countries;

namespace Common.ViewModels.Services
{
	public interface IDefaultCurrencyByCountryDetectingService : IReadyStatusProvider
	{
		string GetCurrencyForDemo(ICountry country);

		string GetCurrencyForLive(ICountry country);
	}
}
