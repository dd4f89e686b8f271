/*
 * Account creation controller for demo accounts; unlike the live one, it also takes an opening
 * deposit.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
public interface ICreateDemoTraderAccountController : ICreateAccountController
{
    void Create(decimal deposit, string currency, decimal leverage, AccountArrangementType accountArrangement, bool isSwapFree, AccountCreationReason reason);
}
}
