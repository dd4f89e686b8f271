/*
 * A request to close a position by its required PositionId. It can also say how much to close
 * (Volume or Stake) and add execution terms: a desired VWAP, a tolerance flag and another position
 * id. Every optional field is written only after it is assigned, and the payload type reads as
 * PROTO_CLOSE_POSITION_REQ until set. It implements IHasPayloadType and
 * IProtoTraderClosePositionRequest, so code working with either interface can take it.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Closes a position, whole or in part.
    /// </summary>
    [ProtoContract]
    public class ProtoClosePositionReq : IExtensible, IHasPayloadType, IProtoTraderClosePositionRequest
    {
        /// <summary>
        /// Keeps undeclared wire fields so that a request read from the wire can be forwarded with
        /// them intact.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CLOSE_POSITION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CLOSE_POSITION_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"positionId")]
        public long PositionId { get; set; }

        /// <summary>
        /// Reads as 0 both when omitted and when explicitly set to 0. ShouldSerializeVolume is the
        /// only way to tell the two apart; Stake works the same way.
        /// </summary>
        private long? __pbn__Volume;
        [ProtoMember(3, Name = @"volume")]
        public long Volume
        {
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;

        private long? __pbn__Stake;
        [ProtoMember(4, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;

        /// <summary>
        /// Null in the backing field means absent and reads as "". Assigning "" makes
        /// ShouldSerializeChannel true, so an empty string is still sent, while assigning null
        /// unsets the field. Method behaves identically.
        /// </summary>
        private string __pbn__Channel;
        [ProtoMember(5, Name = @"channel")]
        [DefaultValue("")]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        private string __pbn__Method;
        [ProtoMember(6, Name = @"method")]
        [DefaultValue("")]
        public string Method
        {
            get => __pbn__Method ?? "";
            set => __pbn__Method = value;
        }
        public bool ShouldSerializeMethod() => __pbn__Method != null;
        public void ResetMethod() => __pbn__Method = null;

        private double? __pbn__DesiredVWAP;
        [ProtoMember(7, Name = @"desiredVWAP")]
        public double DesiredVWAP
        {
            get => __pbn__DesiredVWAP ?? default;
            set => __pbn__DesiredVWAP = value;
        }
        public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
        public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;

        /// <summary>
        /// Reads as false when omitted, which matches an explicit false unless
        /// ShouldSerializeCheckTolerance is consulted.
        /// </summary>
        private bool? __pbn__CheckTolerance;
        [ProtoMember(8, Name = @"checkTolerance")]
        public bool CheckTolerance
        {
            get => __pbn__CheckTolerance ?? default;
            set => __pbn__CheckTolerance = value;
        }
        public bool ShouldSerializeCheckTolerance() => __pbn__CheckTolerance != null;
        public void ResetCheckTolerance() => __pbn__CheckTolerance = null;

        private long? __pbn__CloseWithPID;
        [ProtoMember(9, Name = @"closeWithPID")]
        public long CloseWithPID
        {
            get => __pbn__CloseWithPID ?? default;
            set => __pbn__CloseWithPID = value;
        }
        public bool ShouldSerializeCloseWithPID() => __pbn__CloseWithPID != null;
        public void ResetCloseWithPID() => __pbn__CloseWithPID = null;

        /// <summary>
        /// A checked cast: if PayloadType holds a negative value, this throws OverflowException
        /// rather than returning a wrapped uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
