/*
 * Reports one trading change as a protobuf-net contract. ExecutionType is required and says which
 * kind of change it is. Position, Order, Deal, DepositWithdraw and BonusDepositWithdraw are
 * optional sub-messages that stay null when not sent, and nothing in this class ties which of them
 * is present to ExecutionType. ErrorCode and IsServerEvent use nullable backing fields, so an
 * unset value can be told from an empty string or false.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A change of the trader's orders, positions, deals or balance, sent by the server as it happens.
    /// </summary>
    [ProtoContract]
    public class ProtoExecutionEvent : IExtensible, IHasPayloadType, IProtoPositionChangedEvent
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_EXECUTION_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EXECUTION_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"executionType")]
        public ProtoExecutionType ExecutionType { get; set; }

        /// <summary>
        /// A null sub-message is left off the wire, and on read it stays null if its field was
        /// absent, so readers must null-check each one.
        /// </summary>
        [ProtoMember(3, Name = @"position")]
        public ProtoPosition Position { get; set; }

        [ProtoMember(4, Name = @"order")]
        public ProtoOrder Order { get; set; }

        [ProtoMember(5, Name = @"deal")]
        public ProtoDeal Deal { get; set; }

        [ProtoMember(6, Name = @"depositWithdraw")]
        public ProtoDepositWithdraw DepositWithdraw { get; set; }

        [ProtoMember(7, Name = @"bonusDepositWithdraw")]
        public ProtoBonusDepositWithdraw BonusDepositWithdraw { get; set; }

        private string __pbn__ErrorCode;
        [ProtoMember(8, Name = @"errorCode")]
        [DefaultValue("")]
        public string ErrorCode
        {
            // Unset reads as an empty string, so only ShouldSerializeErrorCode tells a missing
            // code from one sent empty.
            get => __pbn__ErrorCode ?? "";
            set => __pbn__ErrorCode = value;
        }
        public bool ShouldSerializeErrorCode() => __pbn__ErrorCode != null;
        public void ResetErrorCode() => __pbn__ErrorCode = null;

        private bool? __pbn__IsServerEvent;
        [ProtoMember(9, Name = @"isServerEvent")]
        public bool IsServerEvent
        {
            // An unset flag reads as false, the same as a false that was actually sent.
            get => __pbn__IsServerEvent ?? default;
            set => __pbn__IsServerEvent = value;
        }
        public bool ShouldSerializeIsServerEvent() => __pbn__IsServerEvent != null;
        public void ResetIsServerEvent() => __pbn__IsServerEvent = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
