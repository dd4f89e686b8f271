/*
 * Default values for KYC profile fields: leverage, US tax citizenship, an optional birth date and
 * an email.
 */
using System;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues;

public interface IDefaultKycProfileValuesProvider
{
    string DesiredAccountLeverage { get; }
    bool IsUsCitizenForTaxPurpose { get; }
    DateTime? DateOfBirth { get; }

    string DefaultEmail { get; }
}
