/*
 * One alert setting, with email and push switches, an alert type and a last update time; Update
 * takes another alert, and Updated is parameterless.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.EmailAlerts
{
    public interface ICIdEmailAlert
    {
        bool SendEmail { get; }
        bool SendPush { get; }
        DateTime LastUpdateDateTime { get; }
        EmailAlertType NotificationType { get; }
        void Update(ICIdEmailAlert newEmailAlert);
        event Action Updated;
    }
}
