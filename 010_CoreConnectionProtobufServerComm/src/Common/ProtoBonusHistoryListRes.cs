/*
 * One chunk of a paged bonus history reply. Field 2 repeats ProtoBonusDepositWithdraw records, and
 * the required field 3 tells whether another chunk follows. Items hands out the same list through
 * IChunkyListResponse<ProtoBonusDepositWithdraw>.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One chunk of bonus changes; HasMore tells whether more chunks follow.
    /// </summary>
    [ProtoContract]
    public class ProtoBonusHistoryListRes : IExtensible, IHasPayloadType, IChunkyListResponse<ProtoBonusDepositWithdraw>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"bonusHistory")]
        public List<ProtoBonusDepositWithdraw> BonusHistory { get; } = new List<ProtoBonusDepositWithdraw>();

        /// <summary>
        /// Required, so false is written too, and a reader sees an explicit last chunk rather than
        /// a missing field.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"hasMore")]
        public bool HasMore { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Returns the BonusHistory instance itself, not a copy, so items added or removed through
        /// Items are what gets serialized.
        /// </summary>
        public IList<ProtoBonusDepositWithdraw> Items => BonusHistory;
    }
}
