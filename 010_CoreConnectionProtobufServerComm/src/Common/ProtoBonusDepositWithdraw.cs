/*
 * One bonus change record, split into the manager's and the introducing broker's bonus with their
 * deltas. The operation type, history id, amounts and a long timestamp are required, while the
 * note, broker id and money digits are optional. Id and CreationStamp are read-only views over
 * BonusHistoryId and ChangeBonusTimestamp. They are computed on each read and never serialized,
 * which lets the record serve as an IId and IStampable<DateTime> item.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A change of the trader's bonus, split into the manager's and the introducing broker's part.
    /// </summary>
    [ProtoContract]
    public class ProtoBonusDepositWithdraw : IExtensible, IId, IStampable<DateTime>, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes protobuf-net write fields 1 to 7 every time, zeros included, unlike the
        /// nullable optional fields further down.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"operationType")]
        public ProtoChangeBonusType OperationType { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"bonusHistoryId")]
        public long BonusHistoryId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"managerBonus")]
        public long ManagerBonus { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"managerDelta")]
        public long ManagerDelta { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"ibBonus")]
        public long IbBonus { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"ibDelta")]
        public long IbDelta { get; set; }

        [ProtoMember(7, IsRequired = true, Name = @"changeBonusTimestamp")]
        public long ChangeBonusTimestamp { get; set; }

        /// <summary>
        /// A null backing field reads as "" but is not sent. Assigning "" marks it as set, so an
        /// empty string still goes out as field 8.
        /// </summary>
        private string __pbn__ExternalNote;
        [ProtoMember(8, Name = @"externalNote")]
        [DefaultValue("")]
        public string ExternalNote
        {
            get => __pbn__ExternalNote ?? "";
            set => __pbn__ExternalNote = value;
        }
        public bool ShouldSerializeExternalNote() => __pbn__ExternalNote != null;
        public void ResetExternalNote() => __pbn__ExternalNote = null;

        private long? __pbn__IntroducingBrokerId;
        [ProtoMember(9, Name = @"introducingBrokerId")]
        public long IntroducingBrokerId
        {
            get => __pbn__IntroducingBrokerId ?? default;
            set => __pbn__IntroducingBrokerId = value;
        }
        public bool ShouldSerializeIntroducingBrokerId() => __pbn__IntroducingBrokerId != null;
        public void ResetIntroducingBrokerId() => __pbn__IntroducingBrokerId = null;

        /// <summary>
        /// An absent value reads as 0, the same as an explicit 0; only ShouldSerializeMoneyDigits
        /// tells the two apart.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(10, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        public long Id => BonusHistoryId;

        /// <summary>
        /// Recomputed from ChangeBonusTimestamp by the framework time helper on every read, so
        /// changing the timestamp changes this value at once.
        /// </summary>
        public DateTime CreationStamp => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ChangeBonusTimestamp);
    }
}
