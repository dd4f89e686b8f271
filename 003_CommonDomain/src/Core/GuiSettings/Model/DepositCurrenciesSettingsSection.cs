using System.Collections.Generic;

namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The currencies a new account may be opened in.
    /// </summary>
    public class DepositCurrenciesSettingsSection : ISettingsSection
    {
        public string[] AllowedDepositCurrencies { get; set; }
        public string DefaultDepositCurrency { get; set; }
        /// <summary>
        /// Country ISO code to the currency a new account from that country gets by default.
        /// </summary>
        public Dictionary<string, string> CurrencyPerCountryIsoRules { get; set; }
    }
}
