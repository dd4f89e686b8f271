/*
 * Answers the notification list request with three repeated collections: notifications, margin
 * calls and price alerts. The payload type falls back to CH_NOTIFICATIONS_LIST_RES.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHNotificationsListRes : IExtensible, IHasPayloadType, IProtoCHNotificationsListRes
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_NOTIFICATIONS_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_NOTIFICATIONS_LIST_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// The lists are get-only and created up front, so they are never null. Deserializing
        /// appends each repeated element, and an empty list writes nothing for its field.
        /// </summary>
        [ProtoMember(2, Name = "notification")]
        public List<ProtoCHNotification> Notification { get; } = new List<ProtoCHNotification>();

        [ProtoMember(3, Name = "marginCall")]
        public List<ProtoCHMarginCall> MarginCall { get; } = new List<ProtoCHMarginCall>();

        [ProtoMember(4, Name = "priceAlert")]
        public List<ProtoCHPriceAlert> PriceAlert { get; } = new List<ProtoCHPriceAlert>();

        /// <summary>
        /// The cast is checked, so a negative enum value throws OverflowException rather than
        /// wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
