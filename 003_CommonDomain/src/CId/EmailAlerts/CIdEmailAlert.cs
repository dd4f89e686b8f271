/*
 * Holds an email alert setting that can be refreshed in place. Update copies the timestamp and the
 * email and push flags from another alert, then raises the base Updated event so listeners see the
 * new values.
 */
using System;
using Common.Domain.CId.Account;
using Mobile.LocalizedStrings;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>Represents an Email Alert.</summary>
    public class CIdEmailAlert : CIdNotificationBase, ICIdEmailAlert
    {
        /// <summary>Level of sending a notification through the email.</summary>
        public bool SendEmail { get; private set; }

        public bool SendPush { get; private set; }

        /// <summary>Creates <see cref="CIdEmailAlert" />.</summary>
        public CIdEmailAlert(DateTime lastUpdateDateTime, EmailAlertType notificationType, bool sendEmail, bool sendPush)
            : base(lastUpdateDateTime, notificationType)
        {
            SendEmail = sendEmail;
            SendPush = sendPush;
        }

        /// <summary>
        /// Does not check NotificationType, which is fixed at construction, so the caller must pass
        /// an alert of the same type.
        /// </summary>
        public void Update(ICIdEmailAlert newEmailAlert)
        {
            LastUpdateDateTime = newEmailAlert.LastUpdateDateTime;
            SendEmail = newEmailAlert.SendEmail;
            SendPush = newEmailAlert.SendPush;

            RaiseUpdated();
        }
    }
}
