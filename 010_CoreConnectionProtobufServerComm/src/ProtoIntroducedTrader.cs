/*
 * Protobuf contract describing a trader, with required login, creation date, balance, balance
 * version, deposit currency and IB bonus, plus many optional fields. Each optional scalar uses a
 * nullable backing field. protobuf-net calls the matching ShouldSerializeX to decide whether to
 * write the field, and the Reset methods clear it back to unset. Id, the log output and the
 * IStampable creation stamp are all computed from the stored fields rather than held separately.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoIntroducedTrader : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IId, IProtoMoneyDigits
    {
        [ProtoMember(1, IsRequired = true, Name = @"login")]
        public long Login { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"creationDate")]
        public long CreationDate { get; set; }

        /// <summary>
        /// A null backing field means "not present", which is different from "present with value
        /// 0".
        /// </summary>
        private long? __pbn__LastLoginDate;
        [ProtoMember(3, Name = @"lastLoginDate")]
        public long LastLoginDate
        {
            // When unset, the getter returns 0, so readers cannot tell absence from zero without
            // calling ShouldSerializeLastLoginDate.
            get => __pbn__LastLoginDate ?? default;
            set => __pbn__LastLoginDate = value;
        }
        /// <summary>
        /// Presence is decided by null, not by value. After LastLoginDate = 0 this returns true and
        /// the field is written; a fresh instance returns false and the field is omitted.
        /// </summary>
        public bool ShouldSerializeLastLoginDate() => __pbn__LastLoginDate != null;
        /// <summary>
        /// The default of long? is null, so this restores the unset state rather than storing 0.
        /// </summary>
        public void ResetLastLoginDate() => __pbn__LastLoginDate = default;

        [ProtoMember(4, IsRequired = true, Name = @"balance")]
        public long Balance { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"balanceVersion")]
        public long BalanceVersion { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }

        /// <summary>
        /// TraderId is optional on the wire even though Id is derived from it.
        /// </summary>
        private long? __pbn__TraderId;
        [ProtoMember(7, Name = @"traderId")]
        public long TraderId
        {
            get => __pbn__TraderId ?? default;
            set => __pbn__TraderId = value;
        }
        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
        public void ResetTraderId() => __pbn__TraderId = default;

        private int? __pbn__RebateRate;
        [ProtoMember(8, Name = @"rebateRate")]
        public int RebateRate
        {
            get => __pbn__RebateRate ?? default;
            set => __pbn__RebateRate = value;
        }
        public bool ShouldSerializeRebateRate() => __pbn__RebateRate != null;
        public void ResetRebateRate() => __pbn__RebateRate = default;

        /// <summary>
        /// String optionals follow the same pattern with null as "unset".
        /// </summary>
        private string __pbn__Name;
        [ProtoMember(9, Name = @"name")]
        [DefaultValue("")]
        public string Name
        {
            // An unset name reads as "". Assigning "" marks it present and it is serialized;
            // assigning null makes it unset again.
            get => __pbn__Name ?? "";
            set => __pbn__Name = value;
        }
        /// <summary>
        /// This is also passed to the log builder, so an explicitly empty name can be told apart
        /// from one that was never set.
        /// </summary>
        public bool ShouldSerializeName() => __pbn__Name != null;
        public void ResetName() => __pbn__Name = null;

        private string __pbn__Phone;
        [ProtoMember(10, Name = @"phone")]
        [DefaultValue("")]
        public string Phone
        {
            get => __pbn__Phone ?? "";
            set => __pbn__Phone = value;
        }
        public bool ShouldSerializePhone() => __pbn__Phone != null;
        public void ResetPhone() => __pbn__Phone = null;

        private string __pbn__Email;
        [ProtoMember(11, Name = @"email")]
        [DefaultValue("")]
        public string Email
        {
            get => __pbn__Email ?? "";
            set => __pbn__Email = value;
        }
        public bool ShouldSerializeEmail() => __pbn__Email != null;
        public void ResetEmail() => __pbn__Email = null;

        private bool? __pbn__IntroducingBroker;
        [ProtoMember(12, Name = @"introducingBroker")]
        public bool IntroducingBroker
        {
            get => __pbn__IntroducingBroker ?? default;
            set => __pbn__IntroducingBroker = value;
        }
        public bool ShouldSerializeIntroducingBroker() => __pbn__IntroducingBroker != null;
        public void ResetIntroducingBroker() => __pbn__IntroducingBroker = default;

        private int? __pbn__RankId;
        [ProtoMember(13, Name = @"rankId")]
        public int RankId
        {
            get => __pbn__RankId ?? default;
            set => __pbn__RankId = value;
        }
        public bool ShouldSerializeRankId() => __pbn__RankId != null;
        public void ResetRankId() => __pbn__RankId = default;

        /// <summary>
        /// The list is get-only and starts empty, so it is never null. Deserialization adds items
        /// to it, and callers must fill it with Add rather than by replacing it.
        /// </summary>
        [ProtoMember(14, Name = @"rank")]
        public List<ProtoTraderRank> Rank { get; } = new List<ProtoTraderRank>();

        private long? __pbn__MonthlyVolumeInUsd;
        [ProtoMember(15, Name = @"monthlyVolumeInUsd")]
        public long MonthlyVolumeInUsd
        {
            get => __pbn__MonthlyVolumeInUsd ?? default;
            set => __pbn__MonthlyVolumeInUsd = value;
        }
        public bool ShouldSerializeMonthlyVolumeInUsd() => __pbn__MonthlyVolumeInUsd != null;
        public void ResetMonthlyVolumeInUsd() => __pbn__MonthlyVolumeInUsd = default;

        private long? __pbn__GroupMonthlyVolumeInUsd;
        [ProtoMember(16, Name = @"groupMonthlyVolumeInUsd")]
        public long GroupMonthlyVolumeInUsd
        {
            get => __pbn__GroupMonthlyVolumeInUsd ?? default;
            set => __pbn__GroupMonthlyVolumeInUsd = value;
        }
        public bool ShouldSerializeGroupMonthlyVolumeInUsd() => __pbn__GroupMonthlyVolumeInUsd != null;
        public void ResetGroupMonthlyVolumeInUsd() => __pbn__GroupMonthlyVolumeInUsd = default;

        [ProtoMember(17, IsRequired = true, Name = @"ibBonus")]
        public long IbBonus { get; set; }

        /// <summary>
        /// Unset MoneyDigits reads as 0. Consumers that need to tell "not supplied" apart from 0
        /// must check ShouldSerializeMoneyDigits.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(18, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = default;

        /// <summary>
        /// Example: with TraderId never set, Id is 0, the same as for a trader whose id was
        /// explicitly set to 0.
        /// </summary>
        public long Id => TraderId;

        /// <summary>
        /// Each optional value is passed together with its presence flag. DepositCurrency,
        /// IntroducingBroker, RankId, Rank and IbBonus are not logged.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Login, nameof(Login))
            .Property(Name, ShouldSerializeName(), nameof(Name))
            .Property(Phone, ShouldSerializePhone(), nameof(Phone))
            .Property(Email, ShouldSerializeEmail(), nameof(Email))
            .Property(Balance, nameof(Balance))
            .Property(BalanceVersion, nameof(BalanceVersion))
            .Property(CreationDate, nameof(CreationDate))
            .Property(LastLoginDate, ShouldSerializeLastLoginDate(), nameof(LastLoginDate))
            .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId))
            .Property(RebateRate, ShouldSerializeRebateRate(), nameof(RebateRate))
            .Property(MonthlyVolumeInUsd, ShouldSerializeMonthlyVolumeInUsd(), nameof(MonthlyVolumeInUsd))
            .Property(GroupMonthlyVolumeInUsd, ShouldSerializeGroupMonthlyVolumeInUsd(), nameof(GroupMonthlyVolumeInUsd))
            .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));

        /// <summary>
        /// Fulfils IStampable&lt;DateTime&gt; by passing CreationDate to the helper as a
        /// millisecond count; the value is computed on each read.
        /// </summary>
        public DateTime CreationStamp =>
            UnixTimeFormatHelper.GetDateTimeFromMilliseconds(CreationDate);

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
