/*
 * Builds demo and live account-creation settings from four injected GUI settings sources, exported
 * as a single shared instance. The same four sources are also passed to the ReadyStatusWrapper
 * base. Each Create call reads the Section properties at call time and returns a new settings
 * object. Values therefore follow the current sections and are not a snapshot taken in the
 * constructor.
 */
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;

using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;


namespace Mobile.Domain.Account
{
	[Export(InstanceKind.Single, typeof(ICreateAccountSettingsFactory))]
	public class CreateAccountSettingsFactory : ReadyStatusWrapper, ICreateAccountSettingsFactory
	{
		/// <summary>
		/// Fallback for the demo default currency when the demo deposit-currencies section, or its
		/// default currency, is null.
		/// </summary>
		private const string DefaultDemoCurrencyIfEmpty = "EUR";
		
		private readonly IGuiSettings<CreateDemoAccountSettingsSection> _demoAccountSettings;
		
		private readonly IGuiSettings<LiveDepositCurrenciesSettingsSection>
			_liveDepositCurrenciesSettings;
			
		private readonly IGuiSettings<DemoDepositCurrenciesSettingsSection>
			_demoDepositCurrenciesSettings;
			
		private readonly IGuiSettings<CreateLiveAccountSettingsSection> _liveAccountSettings;
		
		private CreateDemoAccountSettingsSection DemoAccountSection => _demoAccountSettings.Section;
		
		private CreateLiveAccountSettingsSection LiveAccountSection => _liveAccountSettings.Section;
		
		public CreateAccountSettingsFactory(
			IGuiSettings<CreateDemoAccountSettingsSection> demoAccountSettings,
			IGuiSettings<CreateLiveAccountSettingsSection> liveAccountSettings,
			IGuiSettings<LiveDepositCurrenciesSettingsSection> liveDepositCurrenciesSettings,
			IGuiSettings<DemoDepositCurrenciesSettingsSection> demoDepositCurrenciesSettings) : 
			base(demoAccountSettings, liveAccountSettings, liveDepositCurrenciesSettings,
				demoDepositCurrenciesSettings)
		{
			_demoAccountSettings = demoAccountSettings;
			_liveAccountSettings = liveAccountSettings;
			_liveDepositCurrenciesSettings = liveDepositCurrenciesSettings;
			_demoDepositCurrenciesSettings = demoDepositCurrenciesSettings;
		}
		
		#region ICreateAccountSettingsFactory
		
		public ICreateAccountSettings CreateDemoAccountSettings()
		{
			// A missing section and a null DefaultDepositCurrency both fall back to the constant,
			// because ?? only replaces null; an empty string is kept as it is.
			var defaultDepositCurrency = _demoDepositCurrenciesSettings.Section?.DefaultDepositCurrency ?? DefaultDemoCurrencyIfEmpty;
			// Yields null when the section is missing, and that null is passed on unchanged.
			var allowedDepositCurrencies = _demoDepositCurrenciesSettings.Section?.AllowedDepositCurrencies;
			
			return new CreateAccountSettings(
				DemoAccountSection.AllowedAccountTypes,
				defaultDepositCurrency,
				DemoAccountSection.DefaultLeverage,
				allowedDepositCurrencies);
		}
		
		public ICreateAccountSettings CreateLiveAccountSettings()
		{
			// Unlike the demo path, live has no currency fallback: the default currency comes from
			// the live account section, and only the currency list comes from the deposit section,
			// which can yield null.
			var allowedDepositCurrencies = _liveDepositCurrenciesSettings.Section?.
				AllowedDepositCurrencies;
				
			return new CreateAccountSettings(
				LiveAccountSection.AllowedAccountTypes,
				LiveAccountSection.DefaultDepositCurrency,
				LiveAccountSection.DefaultLeverage,
				allowedDepositCurrencies);
		}
		
		#endregion
	}
}
