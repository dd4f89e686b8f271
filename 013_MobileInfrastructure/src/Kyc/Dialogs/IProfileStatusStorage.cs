/*
 * Attempts to store a profile status and reads back the stored one, which may be null.
 */
using Common.Domain.ProfileManagement.Enums;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
    public interface IProfileStatusStorage
    {
        [CanBeNull]
        Status? GetStatus();

        void TryStoreStatus(Status status);
    }
}
