/*
 * Response tagged CH_SUBSCRIBE_ACCOUNT_TRADING_EXECUTION_EVENTS_RES. Its optional field 1 reports
 * that tag when unset, and any undeclared fields are stored for re-encoding.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHSubscribeAccountTradingExecutionEventsRes : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Stays null until protobuf-net needs to record an unknown field or a caller asks for the
        /// store.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.CH_SUBSCRIBE_ACCOUNT_TRADING_EXECUTION_EVENTS_RES)]
        public ProtoJMPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.CH_SUBSCRIBE_ACCOUNT_TRADING_EXECUTION_EVENTS_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        /// <summary>
        /// Returns the message to the unset state: field 1 is omitted and the getter goes back to
        /// the default tag.
        /// </summary>
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
