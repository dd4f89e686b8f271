using System;
using Common.Domain.CId.Account;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>Base class for all Notifications.</summary>
    public class CIdNotificationBase
    {
        /// <summary>
        /// Only subclasses are constructed; NotificationType is fixed from here on.
        /// </summary>
        protected CIdNotificationBase(DateTime lastUpdateDateTime, EmailAlertType notificationType)
        {
            LastUpdateDateTime = lastUpdateDateTime;
            NotificationType = notificationType;
        }

        /// <summary>Date Time stamp for last update.</summary>
        public DateTime LastUpdateDateTime { get; protected set; }

        /// <summary>Notification Type</summary>
        public EmailAlertType NotificationType { get; }

        /// <summary>
        /// Lets subclasses raise Updated after a batch of field changes.
        /// </summary>
        protected void RaiseUpdated()
        {
            Updated?.Raise();
        }

        /// <summary>Raised when a new Email Alert is added from the C-ID website.</summary>
        public event Action Updated;
    }
}
