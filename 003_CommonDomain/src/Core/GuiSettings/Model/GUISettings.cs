/*
 * The root object of the GUI settings: a format number and the broker name, then one property per
 * section, each section being a class of its own. It holds no logic and fills no defaults, so
 * every reader of a section must allow for null. Several sections cover related ground, and
 * nothing here decides between them.
 */
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.ApplicationLayout;
using Core.GuiSettings.Model.ChartSettings;
using Core.GuiSettings.Model.ColorScheme;
using Core.GuiSettings.Model.FundsManagement;
using Core.GuiSettings.Model.Links;
using Core.GuiSettings.Model.MarketWatch;
using Core.GuiSettings.Model.PELLARO;

namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The broker's GUI settings as received from the server (JSON); a section missing from the
    /// document stays null.
    /// </summary>
    public class GUISettings : IGuiSettings
    {
        /// <summary>
        /// Any int is kept as it is; this class neither reads nor checks it.
        /// </summary>
        public int Format { get; set; }
        /// <summary>
        /// The same name is also carried by the cloud parameters memento, where it is logged as
        /// Broker.
        /// </summary>
        public string ImmutableSimplifiedBrokerName { get; set; }

        public CreateDemoAccountSettingsSection CreateDemoAccount { get; set; }
        public CreateLiveAccountSettingsSection CreateLiveAccount { get; set; }
        public ChartsSettingsSection Charts { get; set; }
        public FundsManagementSettingsSection FundsManagement { get; set; }
        public UserTimeOffsetSettingsSection UserTimeOffset { get; set; }
        public ColorSchemeSettingsSection ColorScheme { get; set; }
        public ApplicationLayoutSettingsSection ApplicationLayout { get; set; }
        public StartupActionsSettingsSection StartupActions { get; set; }
        public CloseActionSettingsSection CloseAction { get; set; }
        public PELLAROSettingsSection PELLARO { get; set; }
        public MarketWatchSettingsSection MarketWatch { get; set; }
        public AdditionalTabInTradeWatchSettingsSection AdditionalTabInTradeWatch { get; set; }
        public LinksSettingsSection Links { get; set; }
        public LeveragesSettingsSection Leverages { get; set; }
        /// <summary>
        /// This general currency section sits beside the separate live and demo currency sections
        /// below, and nothing here says which one applies.
        /// </summary>
        public DepositCurrenciesSettingsSection DepositCurrencies { get; set; }
        /// <summary>
        /// These two properties are named after their types, unlike the others, so under default
        /// JSON naming they appear under these long names.
        /// </summary>
        public LiveDepositCurrenciesSettingsSection LiveDepositCurrenciesSettingsSection { get; set; }
        public DemoDepositCurrenciesSettingsSection DemoDepositCurrenciesSettingsSection { get; set; }
        public LanguageSettingsSection Language { get; set; }
        public ProfileManagementSettingsSection ProfileManagement { get; set; }
        public ChangePasswordSettingsSection ChangePassword { get; set; }
        public IntroducingBrokersSettingsSection IntroducingBrokers { get; set; }
        public ChangingAccountPropertiesSettingsSection ChangingAccountProperties { get; set; }
        public JurisdictionSection Jurisdiction { get; set; }
        public PopularMarketsPerCountrySettingsSection PopularMarketsPerCountry { get; set; }
        public ContactInformation ContactInformation { get; set; }
    }
}
