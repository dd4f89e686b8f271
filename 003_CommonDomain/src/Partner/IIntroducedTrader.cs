/*
 * One introduced trader: identity and contact details, account figures, volumes, rank and partner
 * bonus. Rebate is the only part that can be changed here: UpdateRebate takes a new value, and
 * RebateUpdated is its paired event.
 */
using System;

namespace Common.Domain.Partner
{
    public interface IIntroducedTrader
    {
        int Login { get; }

        long Id { get; }

        DateTime CreationDateTime { get; }

        DateTime? LastLoginDateTime { get; }

        decimal Balance { get; }

        string DepositCurrency { get; }

        int Rebate { get; }

        bool IsPartner { get; }

        string Name { get; }

        string Email { get; }

        string Phone { get; }

        decimal MonthlyVolumeInUsd { get; }

        decimal GroupMonthlyVolumeInUsd { get; }

        int RankId { get; }

        decimal PartnerBonus { get; }

        event Action RebateUpdated;

        void UpdateRebate(int newRebate);
    }
}
