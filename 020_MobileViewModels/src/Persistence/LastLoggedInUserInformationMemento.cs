/*
 * A snapshot of the last logged-in account: environment, name, login, deposit asset class and
 * account flags. Every property is nullable, so a missing value is not mistaken for a default.
 */
using Common.Domain.Account;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public class LastLoggedInUserInformationMemento : IRootMemento
    {
        public EnvironmentType? EnvironmentType { get; set; }
        public string AccountName { get; set; }
        public long? Login { get; set; }
        public string DepositAssetClassName { get; set; }
        public bool? IsSwapFree { get; set; }
        public AccountType? AccountType { get; set; }
        public bool? IsLimittedRisk { get; set; }
    }
}
