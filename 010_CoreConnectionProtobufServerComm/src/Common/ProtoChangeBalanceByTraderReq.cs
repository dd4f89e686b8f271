/*
 * Request body for a trader's balance change, with required Amount and Type at fields 2 and 3, an
 * optional ExternalNote and an optional NewWay flag. The payload type, note and flag use nullable
 * backing fields. A fresh request therefore writes only Amount and Type, and each of the other
 * three is written once assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A demo account's own deposit or withdrawal, told apart by Type; the server answers with
    /// ProtoChangeBalanceByTraderRes. Amount in units of 10^-digits of the deposit asset. Field
    /// numbers are chosen here, as no other place gives them.
    /// </summary>
    [ProtoContract]
    public class ProtoChangeBalanceByTraderReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required and written even when 0; this class applies no range or sign check.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"amount")]
        public long Amount { get; set; }

        /// <summary>
        /// Required. An unassigned Type holds 0, which matches no ProtoChangeBalanceType member
        /// because they start at 1, and it is still written.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"type")]
        public ProtoChangeBalanceType Type { get; set; }

        private string __pbn__ExternalNote;
        [ProtoMember(4, Name = @"externalNote")]
        [DefaultValue("")]
        public string ExternalNote
        {
            // Null reads as "" and stays off the wire. Assigning null later resets the note just
            // as ResetExternalNote does.
            get => __pbn__ExternalNote ?? "";
            set => __pbn__ExternalNote = value;
        }
        public bool ShouldSerializeExternalNote() => __pbn__ExternalNote != null;
        public void ResetExternalNote() => __pbn__ExternalNote = null;

        /// <summary>
        /// Unset reads as false but is not written. An explicit false is written, so a receiver can
        /// tell the two cases apart.
        /// </summary>
        private bool? __pbn__NewWay;
        [ProtoMember(5, Name = @"newWay")]
        public bool NewWay
        {
            get => __pbn__NewWay ?? default;
            set => __pbn__NewWay = value;
        }
        public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
        public void ResetNewWay() => __pbn__NewWay = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
