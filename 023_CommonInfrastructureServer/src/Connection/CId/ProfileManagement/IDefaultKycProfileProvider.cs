/*
 * Supplies a default KYC profile and its validity information.
 */
namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement;

public interface IDefaultKycProfileProvider
{
    KycProfile GetDefaultProfile();
    KycProfileValidityInformation GetDefaultProfileValidityInformation();
}
