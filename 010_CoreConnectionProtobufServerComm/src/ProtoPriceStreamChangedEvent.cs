/*
 * Wraps one price stream and the ProtoCrudOperation applied to it as a protobuf-net message. The
 * payload tag falls back to the price-stream-changed constant. Item and Id give the changed-event
 * interface the stream and its identifier, and Log records the operation and the stream.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Connection;


namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.IO;
    using global::System.Text;
    using global::ProtoBuf;
    
    [global::ProtoBuf.ProtoContract()]
    public class ProtoPriceStreamChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoPriceStream>, ILoggableProtoObject
    {

        /// <summary>
        /// Keeps fields not declared by this contract, so they are written back after decoding.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_PRICE_STREAM_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PRICE_STREAM_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Lets protobuf-net skip field 1 until PayloadType has been assigned; ResetPayloadType
        /// makes it skippable again.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, Name = @"priceStream", IsRequired = true)]
        public ProtoPriceStream PriceStream { get; set; }
        
        /// <summary>
        /// Required, so the operation is always written, including the PROTO_CREATE initial value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs Operation and PriceStream but not Id, so logging does not depend on PriceStream
            // being non-null for the identifier.
            protoLogger
                .Property(Operation, $"{nameof(Operation)}")
                .Property(PriceStream, $"{nameof(PriceStream)}");
        }

        public ProtoPriceStream Item => PriceStream;
        /// <summary>
        /// Resolved through Item, so Id throws while PriceStream is null.
        /// </summary>
        public long Id => Item.Id;
    }
}
