/*
 * Reads and writes the stored KYC status for the logged-in user, keyed by user id in a lazily
 * loaded statuses memento. With no logged-in user, reads return null and writes are dropped. A
 * user with no entry also reads as null, which callers treat as "nothing stored yet".
 */
using System;
using Common.Domain.Connection;
using Common.Domain.ProfileManagement.Enums;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
    [Export(InstanceKind.Single, typeof(IProfileStatusStorage))]
    public class ProfileStatusStorage : IProfileStatusStorage
    {
        private readonly ICIdMainConnectionStatusProvider _connectionStatusProvider;
        /// <summary>
        /// Lazy defers loading the memento until the first read or write that has a logged-in user.
        /// </summary>
        private readonly Lazy<ProfileStatusesMemento> _memento;

        public ProfileStatusStorage(Lazy<ProfileStatusesMemento> memento,
            ICIdMainConnectionStatusProvider connectionStatusProvider)
        {
            _memento = memento;
            _connectionStatusProvider = connectionStatusProvider;
        }

        public Status? GetStatus()
        {
            var loggedInUser = _connectionStatusProvider.LoggedInUser;
            if (loggedInUser == null)
            {
                return null;
            }

            if (!_memento.Value.Statuses.TryGetValue(loggedInUser.UserId, out var memento))
            {
                return null;
            }

            return memento.Status;
        }

        public void TryStoreStatus(Status status)
        {
            var loggedInUser = _connectionStatusProvider.LoggedInUser;
            if (loggedInUser == null)
            {
                return;
            }

            // The indexer adds the user's entry or overwrites it with a new record.
            _memento.Value.Statuses[loggedInUser.UserId] = new ProfileManagementStatusMemento
            {
                Status = status
            };
        }
    }
}
