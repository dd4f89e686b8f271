/*
 * Persisted per-user record holding the last stored KYC profile status.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
    public class ProfileManagementStatusMemento
    {
        public Status Status { get; set; }
    }
}
