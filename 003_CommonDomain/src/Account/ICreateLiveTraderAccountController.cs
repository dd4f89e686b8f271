/*
 * Account creation controller for live accounts; it takes a limited-risk flag but no deposit.
 */
namespace Common.Domain.Account
{
public interface ICreateLiveTraderAccountController : ICreateAccountController
{
    void Create(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree, bool isLimitedRisk, AccountCreationReason reason);
}
}
