/*
 * Exposes 26 getter-only string properties and no methods, so each implementation decides what
 * string each lookup returns.
 */
namespace Common.Infrastructure.Server.GuiSettings
{
    public interface IGuiSettingsPathService
    {
        /// <summary>
        /// Account creation is split into demo and live variants.
        /// </summary>
        string CreateDemoAccount { get; }

        string CreateLiveAccount { get; }

        string Charts { get; }

        string FundsManagement { get; }

        string UserTimeOffset { get; }

        string ColorScheme { get; }

        string ApplicationLayout { get; }

        string StartupActions { get; }

        string CloseAction { get; }

        string PELLARO { get; }

        string MarketWatch { get; }

        string AdditionalTabInTradeWatch { get; }

        string Links { get; }

        string Leverages { get; }

        string DepositCurrencies { get; }

        string Language { get; }

        string ProfileManagement { get; }

        string ChangePassword { get; }

        string Info { get; }

        string Partners { get; }

        string ChangingAccountProperties { get; }

        string Jurisdiction { get; }

        string PopularMarketsPerCountry { get; }

        string ContactInformation { get; }

        /// <summary>
        /// Live and demo deposit currency variants exist alongside the general DepositCurrencies
        /// property.
        /// </summary>
        string LiveDepositCurrencies { get; }

        string DemoDepositCurrencies { get; }
    }
}
