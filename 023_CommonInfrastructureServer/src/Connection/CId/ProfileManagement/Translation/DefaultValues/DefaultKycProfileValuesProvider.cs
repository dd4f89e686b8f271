/*
 * Supplies the default KYC values for the plain setup: the date of birth and email come from the
 * base class, desired leverage is null, and the US-tax-citizen flag is false.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues
{
    public class DefaultKycProfileValuesProvider : DefaultKycProfileValuesProviderBase, IDefaultKycProfileValuesProvider
    {
        public DefaultKycProfileValuesProvider(ICIdMainConnectionStatusProvider cIdConnectionManager) : base(cIdConnectionManager)
        {
        }
        
        public string DesiredAccountLeverage => null;
        public bool IsUsCitizenForTaxPurpose => false;
    }
}
