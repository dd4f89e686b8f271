/*
 * Requests a CRUD operation on one execution profile over protobuf-net. Field 2 names the
 * operation and field 3 carries the profile. Both are marked required, so protobuf-net writes them
 * even when they hold default values. PayloadType identifies the message kind.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCrudExecutionProfileReq : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_EXECUTION_PROFILE_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_EXECUTION_PROFILE_REQ; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The member is declared before the operation but numbered 3. On the wire the tag number,
        /// not member order, identifies it. It stays null until assigned, because nothing creates
        /// it.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "executionProfile", DataFormat = DataFormat.Default)]
        public ProtoExecutionProfile ExecutionProfile { get; set; }

        /// <summary>
        /// The value starts as PROTO_CREATE, so a request built without setting Operation asks for
        /// a create.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "operation", DataFormat = DataFormat.TwosComplement)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            get { return checked((uint) PayloadType); }
        }

        /// <summary>
        /// protobuf-net consults this before writing field 1. The payload type goes out only once
        /// it has been explicitly set, even if it was set to its default.
        /// </summary>
        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = null;
        }

        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }
}
