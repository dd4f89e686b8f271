/*
 * A request with a type tag, three required fields (plant id, trader login, equity threshold) and
 * an optional newWay flag; the required fields are always written, while the tag and the flag
 * appear only once assigned.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMSetMirroringEquitySLReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_SET_MIRRORING_EQUITY_SL_REQ)]
        public ProtoJMPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_SET_MIRRORING_EQUITY_SL_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        [ProtoMember(2, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(3, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// A long sent exactly as assigned; the class applies no range or sign check.
        /// </summary>
        [ProtoMember(4, Name = "accountSlEquityThreshold", IsRequired = true)]
        public long AccountSlEquityThreshold { get; set; }

        /// <summary>
        /// Nullable so that an explicit false can be told apart from unset: after NewWay = false,
        /// ShouldSerializeNewWay returns true and field 5 goes out as false, while an untouched
        /// instance writes no field 5 and the getter still returns false.
        /// </summary>
        private bool? __pbn__NewWay;
        [ProtoMember(5, Name = "newWay")]
        public bool NewWay { get => this.__pbn__NewWay ?? default; set => this.__pbn__NewWay = value; }
        public bool ShouldSerializeNewWay() => this.__pbn__NewWay != null;
        public void ResetNewWay() => this.__pbn__NewWay = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
