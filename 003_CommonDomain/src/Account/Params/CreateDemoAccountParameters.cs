/*
 * Demo account creation settings: the shared base fields plus a deposit amount, which the live
 * settings do not have.
 */
using System;

namespace Common.Domain.Account.Params
{
public class CreateDemoAccountParameters : CreateAccountParameters
{
    public CreateDemoAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree, Int64? groupId, decimal deposit)
        : base(currency, leverage, accountArrangementType, isSwapFree, groupId)
    {
        Deposit = deposit;
    }

    public decimal Deposit { get; }
}
}
