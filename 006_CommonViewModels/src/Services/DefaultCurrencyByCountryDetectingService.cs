/*
 * Maps a country to its default deposit currency for demo or live accounts, using per-country
 * rules from the matching settings section. Readiness follows both settings sources through the
 * base wrapper. The demo and live methods run the same lookup over different sections.
 */
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Common.Domain.Repositories.Countries;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.GuiSettings.Model;
using System.Collections.Generic;

namespace Common.ViewModels.Services
{
	[Export(InstanceKind.Single, typeof(IDefaultCurrencyByCountryDetectingService))]
	public class DefaultCurrencyByCountryDetectingService : ReadyStatusWrapper, IDefaultCurrencyByCountryDetectingService
	{
		private readonly IGuiSettings<DemoDepositCurrenciesSettingsSection> _demoDepositCurrenciesSettings;
		private readonly IGuiSettings<LiveDepositCurrenciesSettingsSection> _liveDepositCurrenciesSettings;

		public DefaultCurrencyByCountryDetectingService(
			IGuiSettings<LiveDepositCurrenciesSettingsSection> liveDepositCurrenciesSettings,
			IGuiSettings<DemoDepositCurrenciesSettingsSection> demoDepositCurrenciesSettings) : base(liveDepositCurrenciesSettings, demoDepositCurrenciesSettings)
		{
			_liveDepositCurrenciesSettings = liveDepositCurrenciesSettings;
			_demoDepositCurrenciesSettings = demoDepositCurrenciesSettings;
		}

		public string GetCurrencyForDemo(ICountry country)
		{
			// A missing section falls back to an empty rule table and an empty default, so the
			// method still returns a string instead of throwing.
			var currencyPerCountryIsoRules = _demoDepositCurrenciesSettings.Section?.CurrencyPerCountryIsoRules ?? new Dictionary<string, string>();
			var defaultCurrencyForDemo = _demoDepositCurrenciesSettings.Section?.DefaultDepositCurrency ?? string.Empty;

			// A null country skips the table and returns the section default.
			if (country == null)
			{
				return defaultCurrencyForDemo;
			}

			// Looks up the rule by the country's Alpha2 code and passes the section default as the
			// fallback.
			return currencyPerCountryIsoRules.GetItemOrDefault(country.Alpha2, defaultCurrencyForDemo);
		}

		public string GetCurrencyForLive(ICountry country)
		{
			var currencyPerCountryIsoRules = _liveDepositCurrenciesSettings.Section?.CurrencyPerCountryIsoRules ?? new Dictionary<string, string>();
			var defaultCurrencyForLive = _liveDepositCurrenciesSettings.Section?.DefaultDepositCurrency ?? string.Empty;

			if (country == null)
			{
				return defaultCurrencyForLive;
			}

			// Same lookup as the demo path, but over the live section.
			return currencyPerCountryIsoRules.GetItemOrDefault(country.Alpha2, defaultCurrencyForLive);
		}
	}
}
