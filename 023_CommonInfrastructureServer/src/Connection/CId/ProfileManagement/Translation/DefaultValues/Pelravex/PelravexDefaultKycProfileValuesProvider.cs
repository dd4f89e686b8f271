/*
 * Supplies KYC defaults for the Pelravex setup. It returns the inherited date of birth and email,
 * a desired leverage of DesiredAccountLeverageValues.Fifty, and false for US citizenship for tax
 * purposes.
 */
using Common.Domain.Connection;
using Common.Domain.CId.ProfileManagement;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues.Pelravex
{
    public class PelravexDefaultKycProfileValuesProvider : DefaultKycProfileValuesProviderBase, IDefaultKycProfileValuesProvider
    {
        public PelravexDefaultKycProfileValuesProvider(ICIdMainConnectionStatusProvider cIdConnectionManager) : base(cIdConnectionManager)
        {
        }
        
        public string DesiredAccountLeverage => DesiredAccountLeverageValues.Fifty;
        public bool IsUsCitizenForTaxPurpose => false;
    }
}
