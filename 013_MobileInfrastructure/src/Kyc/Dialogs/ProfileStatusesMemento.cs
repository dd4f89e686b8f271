/*
 * Persisted root record mapping each user id to that user's last stored KYC status. It starts with
 * an empty dictionary.
 */
using Common.Domain.Persistence;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
    public class ProfileStatusesMemento : IRootMemento
    {
        public ProfileStatusesMemento()
        {
            Statuses = new Dictionary<long, ProfileManagementStatusMemento>();
        }

        public Dictionary<long, ProfileManagementStatusMemento> Statuses { get; set; }
    }
}
