/*
 * Carries one chunk of compact closing deals in the repeated deal field, with a required HasMore
 * flag. It exposes the same list through Items for IChunkyListResponse.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One chunk of closing deals; HasMore tells whether more chunks follow.
    /// </summary>
    [ProtoContract]
    public class ProtoLightDealListRes : IExtensible, IHasPayloadType, IChunkyListResponse<ProtoLightClosingDeal>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LIGHT_DEAL_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIGHT_DEAL_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The list is never null and is filled in place. An empty chunk writes no deal entries at
        /// all.
        /// </summary>
        [ProtoMember(2, Name = @"deal")]
        public List<ProtoLightClosingDeal> Deal { get; } = new List<ProtoLightClosingDeal>();

        /// <summary>
        /// HasMore is required, so it is always written, even as false on an empty final chunk.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"hasMore")]
        public bool HasMore { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Items returns the same list instance as Deal, not a copy, so items added through Items
        /// are the ones serialized in field 2.
        /// </summary>
        public IList<ProtoLightClosingDeal> Items => Deal;
    }
}
