/*
 * Data only: no value here is checked against the others or against the currency sections.
 */
namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// How live accounts are opened and what they start with.
    /// </summary>
    public class CreateLiveAccountSettingsSection : ISettingsSection
    {
        public AccountCreationMethod LiveAccountCreationMethod { get; set; }
        public string CreateAccountUrl { get; set; }
        /// <summary>
        /// This flag and the one after it are separate; nothing here makes additional accounts
        /// depend on the first being allowed.
        /// </summary>
        public bool AllowCreationOfLiveAccounts { get; set; }
        public bool AllowCreationOfAdditionalLiveAccounts { get; set; }
        public AccountType AllowedAccountTypes { get; set; }
        public string DefaultDepositCurrency { get; set; }
        public int DefaultLeverage { get; set; }
        public long? DefaultGroupId { get; set; }
        public AccessRights AccessRights { get; set; }
    }
}
