/*
 * Signals that the signed-in trader's account changed, carrying the full trader record and an
 * optional environment string. Both the payload type and the environment use a nullable backing
 * field. This lets the message tell a value that was never set apart from one set to the default.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The signed-in trader's account changed.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderUpdatedEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_UPDATED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_UPDATED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"trader")]
        public ProtoTrader Trader { get; set; }

        private string __pbn__Environment;
        [ProtoMember(3, Name = @"environment")]
        [DefaultValue("")]
        public string Environment
        {
            // Reads as an empty string when unset. Assigning "" still makes
            // ShouldSerializeEnvironment true, so field 3 is written as an empty string;
            // ResetEnvironment removes it again.
            get => __pbn__Environment ?? "";
            set => __pbn__Environment = value;
        }
        public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
        public void ResetEnvironment() => __pbn__Environment = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
