/*
 * Requests a withdrawal from a live account. The amount is required and counted in the smallest
 * unit of the deposit asset, and an optional comment and the NewWay flag follow. The optional
 * fields use nullable backing fields, so each is written only after it has been assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A live account's request to withdraw funds; the server answers with ProtoWithdrawRes.
    /// Amount in units of 10^-digits of the deposit asset. Field numbers are chosen here, as no
    /// other place gives them.
    /// </summary>
    [ProtoContract]
    public class ProtoWithdrawReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_WITHDRAW_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_WITHDRAW_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Scaled by the asset's digits: with 2 digits, 12345 means 123.45 in the deposit asset.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"amount")]
        public long Amount { get; set; }

        private string __pbn__Comment;
        [ProtoMember(3, Name = @"comment")]
        [DefaultValue("")]
        public string Comment
        {
            // An unset comment reads as "". Setting "" still marks the field for writing, and
            // ResetComment clears it again.
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        private bool? __pbn__NewWay;
        [ProtoMember(4, Name = @"newWay")]
        public bool NewWay
        {
            // An unset flag reads as false. Setting false explicitly still writes field 4, so a
            // receiver sees the flag as present.
            get => __pbn__NewWay ?? default;
            set => __pbn__NewWay = value;
        }
        public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
        public void ResetNewWay() => __pbn__NewWay = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
