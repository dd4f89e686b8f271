/*
 * Supplies the repository's starting objects: each call returns a new, empty KycProfile or
 * KycProfileValidityInformation, and the provider is registered as a single instance.
 */
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement
{
    [Export(InstanceKind.Single, "ProfileManagement", typeof(IDefaultKycProfileProvider))]
    public class DefaultKycProfileProvider : IDefaultKycProfileProvider
    {
        public KycProfile GetDefaultProfile()
        {
            return new KycProfile();
        }

        public KycProfileValidityInformation GetDefaultProfileValidityInformation()
        {
            return new KycProfileValidityInformation();
        }
    }
}
