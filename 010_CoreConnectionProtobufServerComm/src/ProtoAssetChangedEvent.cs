/*
 * Carries a change notification for a ProtoAsset as a protobuf-net message. Field 1 tags the
 * message kind, field 2 holds the asset and field 3 holds the CRUD operation. Item and Id expose
 * the asset and its AssetId through the changed-event interface, and Log writes the asset and the
 * operation to a log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;
    using Interfaces;

    [ProtoContract]
    public class ProtoAssetChangedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoObjectChangedEvent<ProtoAsset>
    {
        private IExtension _pbn__extensionData;

        /// <summary>
        /// Null means the payload type was never set. The getter then falls back to
        /// PROTO_ASSET_CHANGED_EVENT, and ShouldSerializePayloadType keeps field 1 off the wire.
        /// </summary>
        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ASSET_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_ASSET_CHANGED_EVENT);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"asset", IsRequired = true)]
        public ProtoAsset Asset { get; set; }

        [ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Asset, nameof(Asset))
            .Property(Operation, nameof(Operation));

        public ProtoAsset Item => Asset;

        /// <summary>
        /// Reads through Item, so a null Asset makes this throw NullReferenceException.
        /// </summary>
        public long Id => Item.AssetId;
    }
}
