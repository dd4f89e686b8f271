/*
 * Turns a CId trader account into a TraderCredentials object, carrying over login, account name,
 * leverage, deposit currency and digits, balance, account type, swap-free and limited-risk flags,
 * trader id and environment.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(ICIdTraderAccountToTraderCredentialsTranslator))]
    public class CIdTraderAccountToTraderCredentialsTranslator : ICIdTraderAccountToTraderCredentialsTranslator
    {
        public ITraderCredentials Translate(ICIdTraderAccount account)
        {
            // IsLive true gives Live; false gives Demo.
            var credentialsEnvType = account.IsLive ? EnvironmentType.Live : EnvironmentType.Demo;
            // No password is carried: an empty string is passed and IsPasswordRemembered is set to
            // false.
            string securedPassword = string.Empty;

            return new TraderCredentials(account.TraderLogin, account.AccountName, securedPassword, credentialsEnvType, account.Leverage, account.DepositCurrency, account.Balance, true, account.AccountType, account.IsSwapFree, account.IsLimitedRisk, account.TraderId, account.Environment, account.DepositCurrencyDigits)
                   {
                       IsPasswordRemembered = false
                   };
        }
    }
}
