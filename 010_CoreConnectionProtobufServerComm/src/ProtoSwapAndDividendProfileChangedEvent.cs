/*
 * Reports a CRUD change to a swap and dividend profile. Field 1 tags the message kind, field 2
 * holds the ProtoSwapAndDividendProfile and field 3 holds the operation, which starts as
 * PROTO_CREATE until set. It has no Log, Item or Id members, so only its payload type is visible
 * through the interfaces it implements.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;
    using Interfaces;

    [ProtoContract]
    public class ProtoSwapAndDividendProfileChangedEvent : IExtensible, IHasPayloadType
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SWAP_AND_DIVIDEND_PROFILE_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_SWAP_AND_DIVIDEND_PROFILE_CHANGED_EVENT);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"swapAndDividendProfile", IsRequired = true)]
        public ProtoSwapAndDividendProfile SwapAndDividendProfile { get; set; }

        [ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        /// <summary>
        /// The checked cast throws OverflowException when PayloadType holds a value outside the
        /// uint range, such as a negative one, instead of wrapping it.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
