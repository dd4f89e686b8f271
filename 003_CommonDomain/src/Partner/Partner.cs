/*
 * Snapshot of a partner's rank standing: all ranks, the current rank and this month's volume in US
 * dollars. Nothing calls the private setters, so values stay as constructed. AllRanks keeps the
 * sequence it was given.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Partner
{
    public class Partner : IPartner
    {
        public Partner(IEnumerable<ITraderRank> allRanks, ITraderRank currentRank, decimal currentMonthVolumeInUsd)
        {
            AllRanks = allRanks;
            CurrentRank = currentRank;
            CurrentMonthVolumeInUsd = currentMonthVolumeInUsd;
        }

        public IEnumerable<ITraderRank> AllRanks { get; private set; }
        public ITraderRank CurrentRank { get; private set; }
        public decimal CurrentMonthVolumeInUsd { get; private set; }
    }
}
