/*
 * Event message that names one strategy provider by id under the
 * JM_FAVORITE_STRATEGY_PROVIDER_UNMARKED_EVENT tag. It has the same shape as the marked event, and
 * only the default payload type tells the two apart.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMFavoriteStrategyProviderUnmarkedEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_FAVORITE_STRATEGY_PROVIDER_UNMARKED_EVENT)]
        public ProtoJMPayloadType PayloadType
        {
            // Null backing field means the unmarked-event tag is reported.
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_FAVORITE_STRATEGY_PROVIDER_UNMARKED_EVENT;
            set => this.__pbn__PayloadType = value;
        }
        /// <summary>
        /// Field 1 is written only when PayloadType was assigned; ResetPayloadType undoes that.
        /// </summary>
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Required, so it is written even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = "strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// The checked conversion throws OverflowException for a negative enum value.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
