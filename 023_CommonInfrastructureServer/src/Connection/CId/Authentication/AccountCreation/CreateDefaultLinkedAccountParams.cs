/*
 * Immutable pair of defaults for a new account: its currency code and whether it is created with
 * limited risk.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public class CreateDefaultLinkedAccountParams
    {
        public string Currency { get; }
        public bool IsLimitedRisk { get; }

        public CreateDefaultLinkedAccountParams(string currency, bool isLimitedRisk)
        {
            Currency = currency;
            IsLimitedRisk = isLimitedRisk;
        }
    }
}
