/*
 * Describes one strategy provider as a protobuf-net message. It covers identity, trader and plant
 * placement, visibility flags, money figures, fee terms, timestamps, a list of period ROI entries,
 * plant status, privacy settings and the money scale. It has no payload type, so it travels inside
 * other messages, such as the search response's list. Every optional scalar keeps a nullable
 * backing field so the serializer can tell unset from zero, while the public getter hides that
 * difference.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// A strategy that followers copy. Balance and MinInvestment are in units of 10^-MoneyDigits; the Usd amounts, leverage and commission rate in cents; the fees in server percent.
    /// </summary>
    [ProtoContract]
    public class ProtoJMStrategyProvider : IExtensible, IProtoMoneyDigits
    {
        /// <summary>
        /// Holds wire fields this class has no member for, so they survive a read-then-write round
        /// trip instead of being dropped.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Marked required, so protobuf-net writes it on every serialize even when it is 0. It has
        /// no nullable backing field or ShouldSerialize method, so unset and zero look the same.
        /// </summary>
        [ProtoMember(1, Name = "strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(2, Name = "strategyProviderName", IsRequired = true)]
        public string StrategyProviderName { get; set; }

        /// <summary>
        /// The getter returns the enum's zero value when the field never arrived, so check
        /// ShouldSerializeStatus to tell a sent zero from a missing one. The same pattern holds for
        /// every nullable-backed member below.
        /// </summary>
        private ProtoJMProviderStatus? __pbn__Status;
        [ProtoMember(3, Name = "status")]
        public ProtoJMProviderStatus Status { get => this.__pbn__Status ?? default; set => this.__pbn__Status = value; }
        public bool ShouldSerializeStatus() => this.__pbn__Status != null;
        public void ResetStatus() => this.__pbn__Status = null;

        private long? __pbn__TraderLogin;
        [ProtoMember(4, Name = "traderLogin")]
        public long TraderLogin { get => this.__pbn__TraderLogin ?? default; set => this.__pbn__TraderLogin = value; }
        public bool ShouldSerializeTraderLogin() => this.__pbn__TraderLogin != null;
        public void ResetTraderLogin() => this.__pbn__TraderLogin = null;

        /// <summary>
        /// Strings fall back to an empty string rather than null, so callers need no null check. An
        /// explicitly assigned empty string is still written, because ShouldSerializePlantId tests
        /// only for null.
        /// </summary>
        private string __pbn__PlantId;
        [ProtoMember(5, Name = "plantId")]
        [DefaultValue("")]
        public string PlantId { get => this.__pbn__PlantId ?? ""; set => this.__pbn__PlantId = value; }
        public bool ShouldSerializePlantId() => this.__pbn__PlantId != null;
        public void ResetPlantId() => this.__pbn__PlantId = null;

        private string __pbn__Environment;
        [ProtoMember(6, Name = "environment")]
        [DefaultValue("")]
        public string Environment { get => this.__pbn__Environment ?? ""; set => this.__pbn__Environment = value; }
        public bool ShouldSerializeEnvironment() => this.__pbn__Environment != null;
        public void ResetEnvironment() => this.__pbn__Environment = null;

        /// <summary>
        /// Live and LiveOnly are independent flags that both read false when absent, so a missing
        /// value and an explicit false can only be told apart through their ShouldSerialize
        /// methods.
        /// </summary>
        private bool? __pbn__Live;
        [ProtoMember(7, Name = "live")]
        public bool Live { get => this.__pbn__Live ?? default; set => this.__pbn__Live = value; }
        public bool ShouldSerializeLive() => this.__pbn__Live != null;
        public void ResetLive() => this.__pbn__Live = null;

        private bool? __pbn__LiveOnly;
        [ProtoMember(8, Name = "liveOnly")]
        public bool LiveOnly { get => this.__pbn__LiveOnly ?? default; set => this.__pbn__LiveOnly = value; }
        public bool ShouldSerializeLiveOnly() => this.__pbn__LiveOnly != null;
        public void ResetLiveOnly() => this.__pbn__LiveOnly = null;

        private string __pbn__Description;
        [ProtoMember(9, Name = "description")]
        [DefaultValue("")]
        public string Description { get => this.__pbn__Description ?? ""; set => this.__pbn__Description = value; }
        public bool ShouldSerializeDescription() => this.__pbn__Description != null;
        public void ResetDescription() => this.__pbn__Description = null;

        private string __pbn__UserNickname;
        [ProtoMember(10, Name = "userNickname")]
        [DefaultValue("")]
        public string UserNickname { get => this.__pbn__UserNickname ?? ""; set => this.__pbn__UserNickname = value; }
        public bool ShouldSerializeUserNickname() => this.__pbn__UserNickname != null;
        public void ResetUserNickname() => this.__pbn__UserNickname = null;

        private string __pbn__DepositCurrency;
        [ProtoMember(11, Name = "depositCurrency")]
        [DefaultValue("")]
        public string DepositCurrency { get => this.__pbn__DepositCurrency ?? ""; set => this.__pbn__DepositCurrency = value; }
        public bool ShouldSerializeDepositCurrency() => this.__pbn__DepositCurrency != null;
        public void ResetDepositCurrency() => this.__pbn__DepositCurrency = null;

        /// <summary>
        /// Kept separately from MoneyDigits in field 26. Nothing in this class ties the two
        /// together, so a sender may give them different values.
        /// </summary>
        private uint? __pbn__DepositCurrencyDigits;
        [ProtoMember(12, Name = "depositCurrencyDigits")]
        public uint DepositCurrencyDigits { get => this.__pbn__DepositCurrencyDigits ?? default; set => this.__pbn__DepositCurrencyDigits = value; }
        public bool ShouldSerializeDepositCurrencyDigits() => this.__pbn__DepositCurrencyDigits != null;
        public void ResetDepositCurrencyDigits() => this.__pbn__DepositCurrencyDigits = null;

        /// <summary>
        /// Worked example under the summary's scale: Balance 1234567 with MoneyDigits 2 stands for
        /// 12345.67. If MoneyDigits was never sent, its getter yields 0 and the same raw value
        /// reads unscaled.
        /// </summary>
        private long? __pbn__Balance;
        [ProtoMember(13, Name = "balance")]
        public long Balance { get => this.__pbn__Balance ?? default; set => this.__pbn__Balance = value; }
        public bool ShouldSerializeBalance() => this.__pbn__Balance != null;
        public void ResetBalance() => this.__pbn__Balance = null;

        /// <summary>
        /// BalanceInUsd and MirroringFundsInUsd ignore MoneyDigits. For example, a raw 250000
        /// stands for 2500.00.
        /// </summary>
        private long? __pbn__BalanceInUsd;
        [ProtoMember(14, Name = "balanceInUsd")]
        public long BalanceInUsd { get => this.__pbn__BalanceInUsd ?? default; set => this.__pbn__BalanceInUsd = value; }
        public bool ShouldSerializeBalanceInUsd() => this.__pbn__BalanceInUsd != null;
        public void ResetBalanceInUsd() => this.__pbn__BalanceInUsd = null;

        private long? __pbn__MirroringFundsInUsd;
        [ProtoMember(15, Name = "mirroringFundsInUsd")]
        public long MirroringFundsInUsd { get => this.__pbn__MirroringFundsInUsd ?? default; set => this.__pbn__MirroringFundsInUsd = value; }
        public bool ShouldSerializeMirroringFundsInUsd() => this.__pbn__MirroringFundsInUsd != null;
        public void ResetMirroringFundsInUsd() => this.__pbn__MirroringFundsInUsd = null;

        /// <summary>
        /// Under the cents convention, a raw 10000 reads as 100.00, so divide by 100 before showing
        /// it.
        /// </summary>
        private long? __pbn__LeverageInCents;
        [ProtoMember(16, Name = "leverageInCents")]
        public long LeverageInCents { get => this.__pbn__LeverageInCents ?? default; set => this.__pbn__LeverageInCents = value; }
        public bool ShouldSerializeLeverageInCents() => this.__pbn__LeverageInCents != null;
        public void ResetLeverageInCents() => this.__pbn__LeverageInCents = null;

        private long? __pbn__CommissionRate;
        [ProtoMember(17, Name = "commissionRate")]
        public long CommissionRate { get => this.__pbn__CommissionRate ?? default; set => this.__pbn__CommissionRate = value; }
        public bool ShouldSerializeCommissionRate() => this.__pbn__CommissionRate != null;
        public void ResetCommissionRate() => this.__pbn__CommissionRate = null;

        /// <summary>
        /// ManagementFee and PerformanceFee have no scale field of their own, so their unit rests
        /// entirely on the convention in the class summary.
        /// </summary>
        private long? __pbn__ManagementFee;
        [ProtoMember(18, Name = "managementFee")]
        public long ManagementFee { get => this.__pbn__ManagementFee ?? default; set => this.__pbn__ManagementFee = value; }
        public bool ShouldSerializeManagementFee() => this.__pbn__ManagementFee != null;
        public void ResetManagementFee() => this.__pbn__ManagementFee = null;

        private long? __pbn__PerformanceFee;
        [ProtoMember(19, Name = "performanceFee")]
        public long PerformanceFee { get => this.__pbn__PerformanceFee ?? default; set => this.__pbn__PerformanceFee = value; }
        public bool ShouldSerializePerformanceFee() => this.__pbn__PerformanceFee != null;
        public void ResetPerformanceFee() => this.__pbn__PerformanceFee = null;

        private long? __pbn__MinInvestment;
        [ProtoMember(20, Name = "minInvestment")]
        public long MinInvestment { get => this.__pbn__MinInvestment ?? default; set => this.__pbn__MinInvestment = value; }
        public bool ShouldSerializeMinInvestment() => this.__pbn__MinInvestment != null;
        public void ResetMinInvestment() => this.__pbn__MinInvestment = null;

        /// <summary>
        /// Both timestamps are raw longs with no conversion here, and reading 0 may mean either an
        /// unsent field or an explicit zero.
        /// </summary>
        private long? __pbn__TraderRegistrationTimestamp;
        [ProtoMember(21, Name = "traderRegistrationTimestamp")]
        public long TraderRegistrationTimestamp { get => this.__pbn__TraderRegistrationTimestamp ?? default; set => this.__pbn__TraderRegistrationTimestamp = value; }
        public bool ShouldSerializeTraderRegistrationTimestamp() => this.__pbn__TraderRegistrationTimestamp != null;
        public void ResetTraderRegistrationTimestamp() => this.__pbn__TraderRegistrationTimestamp = null;

        private long? __pbn__UtcCreateTimestamp;
        [ProtoMember(22, Name = "utcCreateTimestamp")]
        public long UtcCreateTimestamp { get => this.__pbn__UtcCreateTimestamp ?? default; set => this.__pbn__UtcCreateTimestamp = value; }
        public bool ShouldSerializeUtcCreateTimestamp() => this.__pbn__UtcCreateTimestamp != null;
        public void ResetUtcCreateTimestamp() => this.__pbn__UtcCreateTimestamp = null;

        /// <summary>
        /// Get-only and created once, so it is never null. Deserializing appends each repeated
        /// entry to this list, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(23, Name = "periodTWRoi")]
        public List<ProtoJMPeriodTWRoi> PeriodTWRoi { get; } = new List<ProtoJMPeriodTWRoi>();

        /// <summary>
        /// This status enum comes from the common namespace rather than the JM types, but it
        /// follows the same nullable-backed optional pattern.
        /// </summary>
        private ProtoCHPlantStatus? __pbn__PlantStatus;
        [ProtoMember(24, Name = "plantStatus")]
        public ProtoCHPlantStatus PlantStatus { get => this.__pbn__PlantStatus ?? default; set => this.__pbn__PlantStatus = value; }
        public bool ShouldSerializePlantStatus() => this.__pbn__PlantStatus != null;
        public void ResetPlantStatus() => this.__pbn__PlantStatus = null;

        private ProtoJMPrivacySettings? __pbn__PrivacySettings;
        [ProtoMember(25, Name = "privacySettings")]
        public ProtoJMPrivacySettings PrivacySettings { get => this.__pbn__PrivacySettings ?? default; set => this.__pbn__PrivacySettings = value; }
        public bool ShouldSerializePrivacySettings() => this.__pbn__PrivacySettings != null;
        public void ResetPrivacySettings() => this.__pbn__PrivacySettings = null;

        /// <summary>
        /// Reads 0 when absent, so code scaling Balance or MinInvestment should check
        /// ShouldSerializeMoneyDigits before trusting the scale.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(26, Name = "moneyDigits")]
        public uint MoneyDigits { get => this.__pbn__MoneyDigits ?? default; set => this.__pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;
    }
}
