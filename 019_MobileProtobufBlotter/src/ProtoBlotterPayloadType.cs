/*
 * Payload type numbers of the feed protocol messages, stored as protobuf-net enum values. Requests
 * and responses come in adjacent pairs, REQ then RES, with the response one higher. The two EVENT
 * codes stand alone.
 */
namespace Mobile.Protobuf.Blotter
{
    /// <summary>
    /// Payload type codes of the feed (blotter) messages; each is the code BlotterMessagesMapModule
    /// pairs with the message type of the same name. The family owns the range 7000-7099, clear of
    /// the codes of the other families.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoBlotterPayloadType
    {
        /// <summary>
        /// Items by id come in two forms: FULL (7000/7001) and LIGHT (7012/7013).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_FULL_BY_ID_REQ")]
        PROTO_BLOTTER_ITEM_FULL_BY_ID_REQ = 7000,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_FULL_BY_ID_RES")]
        PROTO_BLOTTER_ITEM_FULL_BY_ID_RES = 7001,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_LIST_REQ")]
        PROTO_BLOTTER_ITEM_LIST_REQ = 7002,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_LIST_RES")]
        PROTO_BLOTTER_ITEM_LIST_RES = 7003,
        /// <summary>
        /// Unpaired event code: 7004 for items; 7009 is the filter-update event.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_EVENT")]
        PROTO_BLOTTER_ITEM_EVENT = 7004,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_FILTER_GET_REQ")]
        PROTO_BLOTTER_FILTER_GET_REQ = 7005,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_FILTER_GET_RES")]
        PROTO_BLOTTER_FILTER_GET_RES = 7006,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_FILTER_UPDATE_REQ")]
        PROTO_BLOTTER_FILTER_UPDATE_REQ = 7007,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_FILTER_UPDATE_RES")]
        PROTO_BLOTTER_FILTER_UPDATE_RES = 7008,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_FILTER_UPDATE_EVENT")]
        PROTO_BLOTTER_FILTER_UPDATE_EVENT = 7009,
        /// <summary>
        /// Update-time list pair, 7010/7011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_UPDATE_TIME_LIST_REQ")]
        PROTO_BLOTTER_ITEM_UPDATE_TIME_LIST_REQ = 7010,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_UPDATE_TIME_LIST_RES")]
        PROTO_BLOTTER_ITEM_UPDATE_TIME_LIST_RES = 7011,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_LIGHT_BY_ID_REQ")]
        PROTO_BLOTTER_ITEM_LIGHT_BY_ID_REQ = 7012,
        [global::ProtoBuf.ProtoEnum(Name = @"PROTO_BLOTTER_ITEM_LIGHT_BY_ID_RES")]
        PROTO_BLOTTER_ITEM_LIGHT_BY_ID_RES = 7013
    }
}
