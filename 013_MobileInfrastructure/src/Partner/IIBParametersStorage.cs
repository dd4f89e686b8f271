/*
 * Keeps referral trader data, which is set from a trader id and a plant id. It can also be cleared
 * and raises a change event.
 */
using System;

namespace Mobile.Infrastructure.Partner
{
    public interface IIBParametersStorage
    {
        IReferralTraderData ReferralTraderData { get; }

        event Action Changed;

        void SetParameters(long traderId, string plantId);

        void Clear();
    }
}
