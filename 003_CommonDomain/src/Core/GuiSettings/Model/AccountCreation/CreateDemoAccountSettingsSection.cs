/*
 * Data only: nothing here checks that the values agree with each other, for example that the
 * default leverage is allowed.
 */
namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// How demo accounts are opened and what they start with.
    /// </summary>
    public class CreateDemoAccountSettingsSection : ISettingsSection
    {
        public AccountCreationMethod DemoAccountCreationMethod { get; set; }
        public string CreateAccountUrl { get; set; }
        public bool AllowCreationOfAdditionalDemoAccounts { get; set; }
        public AccountType AllowedAccountTypes { get; set; }
        public int DefaultLeverage { get; set; }
        public decimal DefaultDeposit { get; set; }
        /// <summary>
        /// Null means no default group is set, and zero counts as a distinct value.
        /// </summary>
        public long? DefaultGroupId { get; set; }
        public long TutorialWeekdaySymbolId { get; set; }
        public long TutorialWeekendSymbolId { get; set; }
    }
}
