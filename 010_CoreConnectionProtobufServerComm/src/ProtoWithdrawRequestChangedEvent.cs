/*
 * Reports a change to a withdraw request, carrying only the ProtoWithdrawRequest in field 2
 * besides the message kind in field 1. Operation is not a wire field and always reads
 * PROTO_UPDATE. The Id and Item members each read through Request, giving a numeric id, a string
 * id for event notifications and the item for changed-event code.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;
    using Interfaces;
    using Framework.Extension.Connection;

    [ProtoContract]
    public class ProtoWithdrawRequestChangedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoObjectChangedEvent<ProtoWithdrawRequest>, IProtoObjectChangedEventBase<ProtoWithdrawRequest>, IId, IProtoEventNotification
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_WITHDRAW_REQUEST_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_WITHDRAW_REQUEST_CHANGED_EVENT);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"request", IsRequired = true)]
        public ProtoWithdrawRequest Request { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(Request, nameof(Request));

        /// <summary>
        /// Both this and the numeric Id dereference Request, so they throw NullReferenceException
        /// when Request is null.
        /// </summary>
        string IProtoEventNotification.Id => Request.Id.ToString();

        /// <summary>
        /// The checked cast makes a Request.Id value outside the long range throw OverflowException
        /// instead of wrapping it to a wrong id.
        /// </summary>
        public long Id => checked((long)Request.Id);

        ProtoWithdrawRequest IProtoObjectChangedEventBase<ProtoWithdrawRequest>.Item => Request;

        public ProtoCrudOperation Operation => ProtoCrudOperation.PROTO_UPDATE;
    }
}
