/*
 * Requests one group by its numeric id over protobuf-net, with field 1 tagging the message kind
 * and field 2 carrying the group id. The Id property aliases GroupId for both reading and writing,
 * so code written against IItemByIdRequest<long> can read or fill the id without knowing this
 * type.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;
    using Interfaces;

    [ProtoContract]
    public class ProtoGroupByIdReq : IExtensible, IHasPayloadType, IItemByIdRequest<long>, ILoggableProtoObject
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GROUP_BY_ID_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_GROUP_BY_ID_REQ);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write the id even when it is 0, so a zero id still reaches
        /// the wire.
        /// </summary>
        [ProtoMember(2, Name = @"groupId", IsRequired = true)]
        public long GroupId { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public long Id { get => GroupId; set => GroupId = value; }

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(GroupId, nameof(GroupId));
    }
}
