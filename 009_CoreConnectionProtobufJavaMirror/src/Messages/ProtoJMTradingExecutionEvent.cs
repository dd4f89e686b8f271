/*
 * Event message reporting a trading execution for a trader identified by PlantId and TraderLogin.
 * It has a required ProtoCHTradingExecutionEventType and carries an optional strategy provider id,
 * deal and deposit/withdraw payload.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTradingExecutionEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_TRADING_EXECUTION_EVENT)]
        public ProtoJMPayloadType PayloadType
        {
            // An event decoded without field 1 still reports the execution event constant.
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_TRADING_EXECUTION_EVENT;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// These three required fields are always written, and EventType is written even if it
        /// holds the enum's zero value.
        /// </summary>
        [ProtoMember(2, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(3, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(4, Name = "eventType", IsRequired = true)]
        public ProtoCHTradingExecutionEventType EventType { get; set; }

        /// <summary>
        /// Optional id whose getter returns 0 when absent; use ShouldSerializeStrategyProviderId to
        /// tell absence apart from a real 0.
        /// </summary>
        private long? __pbn__StrategyProviderId;
        [ProtoMember(5, Name = "strategyProviderId")]
        public long StrategyProviderId { get => this.__pbn__StrategyProviderId ?? default; set => this.__pbn__StrategyProviderId = value; }
        public bool ShouldSerializeStrategyProviderId() => this.__pbn__StrategyProviderId != null;
        public void ResetStrategyProviderId() => this.__pbn__StrategyProviderId = null;

        /// <summary>
        /// Deal and DepositWithdraw are optional sub-messages with no initializer. Either, both or
        /// neither may be null after decoding, and a null one is not written.
        /// </summary>
        [ProtoMember(6, Name = "deal")]
        public ProtoCHDeal Deal { get; set; }

        [ProtoMember(7, Name = "depositWithdraw")]
        public ProtoCHDepositWithdraw DepositWithdraw { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
