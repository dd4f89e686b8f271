namespace Core.Connection.Protobuf.Common
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoPayloadType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_MESSAGE")]
        PROTO_MESSAGE = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"ERROR_RES")]
        ERROR_RES = 50,
        [global::ProtoBuf.ProtoEnum(Name = @"HEARTBEAT_EVENT")]
        HEARTBEAT_EVENT = 51,
        [global::ProtoBuf.ProtoEnum(Name = @"PING_REQ")]
        PING_REQ = 52,
        [global::ProtoBuf.ProtoEnum(Name = @"PING_RES")]
        PING_RES = 53,
        [global::ProtoBuf.ProtoEnum(Name = @"REGISTER_CSERVER_CONNECTION_REQ")]
        REGISTER_CSERVER_CONNECTION_REQ = 54,
        [global::ProtoBuf.ProtoEnum(Name = @"REGISTER_CSERVER_CONNECTION_RES")]
        REGISTER_CSERVER_CONNECTION_RES = 55,
        [global::ProtoBuf.ProtoEnum(Name = @"UNREGISTER_CSERVER_CONNECTION_REQ")]
        UNREGISTER_CSERVER_CONNECTION_REQ = 56,
        [global::ProtoBuf.ProtoEnum(Name = @"UNREGISTER_CSERVER_CONNECTION_RES")]
        UNREGISTER_CSERVER_CONNECTION_RES = 57,
        [global::ProtoBuf.ProtoEnum(Name = @"REGISTER_CID_CONNECTION_REQ")]
        REGISTER_CID_CONNECTION_REQ = 58,
        [global::ProtoBuf.ProtoEnum(Name = @"REGISTER_CID_CONNECTION_RES")]
        REGISTER_CID_CONNECTION_RES = 59,
        [global::ProtoBuf.ProtoEnum(Name = @"UNREGISTER_CID_CONNECTION_REQ")]
        UNREGISTER_CID_CONNECTION_REQ = 60
    }
}
