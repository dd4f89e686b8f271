/*
 * Live account creation settings: the shared base fields plus a limited-risk flag and access
 * rights.
 */
using System;
using Common.Domain.Traders;

namespace Common.Domain.Account.Params
{
public class CreateLiveAccountParameters : CreateAccountParameters
{
    public CreateLiveAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree, Int64? groupId, bool isLimitedRisk, TraderAccessRights accessRights)
        : base(currency, leverage, accountArrangementType, isSwapFree, groupId)
    {
        IsLimitedRisk = isLimitedRisk;
        AccessRights = accessRights;
    }

    /// <summary>
    /// Demo parameters have no such flag; they carry a deposit instead.
    /// </summary>
    public bool IsLimitedRisk { get; }
    public TraderAccessRights AccessRights { get; }
}
}
