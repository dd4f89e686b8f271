/*
 * Wraps one currency object and the ProtoCrudOperation applied to it as a protobuf-net message.
 * Field 1 tags the message kind, field 2 carries the currency and field 3 carries the operation.
 * Through the changed-event interface, Item and Id expose the currency and its identifier, and the
 * uint PayloadType exposes the tag.
 */
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.IO;
    using global::System.Text;
    using global::ProtoBuf;
    
    [global::ProtoBuf.ProtoContract()]
    public sealed class ProtoCurrencyChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoCurrency>
    {

        /// <summary>
        /// Created on demand by GetExtensionObject to hold fields this contract does not declare,
        /// so unknown wire data is kept when a message is read and written again.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CURRENCY_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            // While nothing has been assigned, the getter reports the currency-changed constant
            // without storing it.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CURRENCY_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net checks this before writing field 1, so PayloadType goes on the wire only
        /// after an explicit set, even a set to the default; ResetPayloadType restores the unsent
        /// state.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// IsRequired makes protobuf-net write this member even when it holds a default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"currency", IsRequired = true)]
        public ProtoCurrency Currency { get; set; }
        
        [global::ProtoBuf.ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;

        public ProtoCurrency Item => Currency;
        /// <summary>
        /// Id reads through Currency, so it throws NullReferenceException while Currency is null.
        /// </summary>
        public long Id => Item.Id;
    }
}
