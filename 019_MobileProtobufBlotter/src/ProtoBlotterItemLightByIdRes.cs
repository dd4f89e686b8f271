/*
 * Defines the response message that returns one ProtoBlotterItem, and the module that maps a
 * numeric payload type to the CLR class for each blotter message. The response reports its payload
 * type as a uint through IHasPayloadType. TryGetProtoTypeFor turns such a uint back into a type,
 * so both sides rely on the same ProtoBlotterPayloadType values.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoBlotterItemLightByIdRes : IExtensible, IHasPayloadType
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;
        
        /// <summary>
        /// When unset, PayloadType reads as PROTO_BLOTTER_ITEM_LIGHT_BY_ID_RES but
        /// ShouldSerializePayloadType is false, so the field is left off the wire. A reader still
        /// gets the same value from the getter's fallback.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_LIGHT_BY_ID_RES)]
        public ProtoBlotterPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_LIGHT_BY_ID_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoBlotterPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// Item is required, so the nested ProtoBlotterItem is always expected on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"item")]
        public ProtoBlotterItem Item { get; set; }

        /// <summary>
        /// Callers holding IHasPayloadType get the enum value as a uint. This includes the fallback
        /// value when the field was never set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    } 
    
    /// <summary>
    /// Maps ProtoBlotterPayloadType values to message classes. Each request, response and event
    /// type in the blotter set gets its own case.
    /// </summary>
    public class BlotterMessagesMapModule : IProtobufTypesMapModule
    {
        public System.Type TryGetProtoTypeFor(uint payloadType)
        {
            // Casting any uint to the enum does not throw. Values with no case, including numbers
            // the enum does not name, fall to default and return null, so callers must handle
            // null. A new blotter message needs a case here before it can be resolved.
            switch ((ProtoBlotterPayloadType)payloadType)
            {
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_FULL_BY_ID_REQ: return typeof(ProtoBlotterItemFullByIdReq);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_FULL_BY_ID_RES: return typeof(ProtoBlotterItemFullByIdRes);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_LIST_REQ: return typeof(ProtoBlotterItemListReq);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_LIST_RES: return typeof(ProtoBlotterItemListRes);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_EVENT: return typeof(ProtoBlotterItemEvent);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_FILTER_GET_REQ: return typeof(ProtoBlotterFilterGetReq);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_FILTER_GET_RES: return typeof(ProtoBlotterFilterGetRes);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_FILTER_UPDATE_REQ: return typeof(ProtoBlotterFilterUpdateReq);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_FILTER_UPDATE_RES: return typeof(ProtoBlotterFilterUpdateRes);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_FILTER_UPDATE_EVENT: return typeof(ProtoBlotterFilterUpdateEvent);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_UPDATE_TIME_LIST_REQ: return typeof(ProtoBlotterItemUpdateTimeListReq);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_UPDATE_TIME_LIST_RES: return typeof(ProtoBlotterItemUpdateTimeListRes);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_LIGHT_BY_ID_REQ: return typeof(ProtoBlotterItemLightByIdReq);
                case ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_LIGHT_BY_ID_RES: return typeof(ProtoBlotterItemLightByIdRes);

                default:
                    return null;
            }
        }
    }
}
