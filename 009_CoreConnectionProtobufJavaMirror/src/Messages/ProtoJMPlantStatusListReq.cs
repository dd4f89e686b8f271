/*
 * A request with a type tag in field 1 and a repeated string field of plant ids; the list is
 * created along with the object and exposed without a setter, so callers fill it with Add, and an
 * empty list writes nothing for that field.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMPlantStatusListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset until assigned; field 1 is then skipped and the getter returns
        /// JM_PLANT_STATUS_LIST_REQ.
        /// </summary>
        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_PLANT_STATUS_LIST_REQ)]
        public ProtoJMPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_PLANT_STATUS_LIST_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        // Field 2 is chosen here (no other place gives it), as in the reply's plantStatus list.
        [ProtoMember(2, Name = "plantId")]
        public List<string> PlantId { get; } = new List<string>();

        /// <summary>
        /// Checked cast: a tag outside the uint range throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
