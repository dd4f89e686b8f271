/*
 * Answers a group-by-id request with the ProtoGroup in field 2, with field 1 tagging the message
 * kind. Item returns Group so generic IItemByIdResponse<ProtoGroup> code can take the result, and
 * Log writes the group to a log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;
    using Interfaces;

    [ProtoContract]
    public class ProtoGroupByIdRes : IExtensible, IHasPayloadType, IItemByIdResponse<ProtoGroup>, ILoggableProtoObject
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GROUP_BY_ID_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_GROUP_BY_ID_RES);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"group", IsRequired = true)]
        public ProtoGroup Group { get; set; }

        /// <summary>
        /// The checked cast throws OverflowException for an enum value outside the uint range, such
        /// as a negative one, rather than wrapping it to a large number.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public ProtoGroup Item => Group;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(Group, nameof(Group));
    }
}
