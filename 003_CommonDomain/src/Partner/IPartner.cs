/*
 * Partner ranks, the current rank and this month's USD volume.
 */
using System.Collections.Generic;

namespace Common.Domain.Partner
{
    public interface IPartner
    {
        IEnumerable<ITraderRank> AllRanks { get; }

        ITraderRank CurrentRank { get; }

        decimal CurrentMonthVolumeInUsd { get; }
    }
}
