/*
 * Holds a margin call notification whose threshold can change in place, either from another margin
 * call or from a bare value. Both paths raise Updated.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>Represents a Margin Call</summary>
    public class CIdMarginCall : CIdNotificationBase
    {
        public CIdMarginCall(decimal marginLevelThreshold, DateTime lastUpdateTimeStamp, EmailAlertType notificationType)
            : base(lastUpdateTimeStamp, notificationType)
        {
            MarginLevelThreshold = marginLevelThreshold;
        }

        /// <summary>Threshold level of Margin.</summary>
        public decimal MarginLevelThreshold { get; private set; }

        /// <summary>
        /// Copies the threshold and the timestamp, but never NotificationType.
        /// </summary>
        public void Update(CIdMarginCall newMarginCall)
        {
            MarginLevelThreshold = newMarginCall.MarginLevelThreshold;
            LastUpdateDateTime = newMarginCall.LastUpdateDateTime;

            RaiseUpdated();
        }

        /// <summary>
        /// Changes only the threshold; LastUpdateDateTime keeps its old value, unlike the overload
        /// above.
        /// </summary>
        public void Update(decimal marginLevel)
        {
            MarginLevelThreshold = marginLevel;

            RaiseUpdated();
        }
    }
}
