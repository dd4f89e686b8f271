/*
 * Holds one introduced trader's account and partner figures. All of them are fixed at construction
 * except Rebate, which UpdateRebate changes and then announces through RebateUpdated.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Partner
{
    public class IntroducedTrader : IIntroducedTrader
    {
        /// <summary>
        /// Assigns each parameter to the property of the same name, in a different order than the
        /// parameters, with no validation.
        /// </summary>
        public IntroducedTrader(int login, long id, DateTime creationDateTime, DateTime? lastLoginDateTime, decimal balance, string depositCurrency, int rebate, bool isPartner, string name, string email, string phone, decimal monthlyVolumeInUsd, decimal groupMonthlyVolumeInUsd, int rankId, decimal partnerBonus)
        {
            DepositCurrency = depositCurrency;
            Rebate = rebate;
            IsPartner = isPartner;
            Name = name;
            Email = email;
            Phone = phone;
            MonthlyVolumeInUsd = monthlyVolumeInUsd;
            GroupMonthlyVolumeInUsd = groupMonthlyVolumeInUsd;
            RankId = rankId;
            PartnerBonus = partnerBonus;
            Balance = balance;
            LastLoginDateTime = lastLoginDateTime;
            CreationDateTime = creationDateTime;
            Login = login;
            Id = id;
        }

        public int Login { get; }
        public long Id { get; }
        public DateTime CreationDateTime { get; }
        public DateTime? LastLoginDateTime { get; }
        public decimal Balance { get; }
        public string DepositCurrency { get; }
        /// <summary>
        /// The private setter means that only UpdateRebate changes the value after construction.
        /// </summary>
        public int Rebate { get; private set; }
        public bool IsPartner { get; }
        public string Name { get; }
        public string Email { get; }
        public string Phone { get; }
        public decimal MonthlyVolumeInUsd { get; }
        public decimal GroupMonthlyVolumeInUsd { get; }
        public int RankId { get; }
        public decimal PartnerBonus { get; }

        public event Action RebateUpdated;
        /// <summary>
        /// Unlike TraderRank's setters, this raises RebateUpdated even when the new rebate equals
        /// the old one.
        /// </summary>
        public void UpdateRebate(int newRebate)
        {
            Rebate = newRebate;
            RebateUpdated.Raise();
        }
    }
}
