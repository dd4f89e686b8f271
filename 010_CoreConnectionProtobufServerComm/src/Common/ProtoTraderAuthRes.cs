/*
 * Carries the server's reply to a password sign-in: an optional environment string and an optional
 * temporary-password flag, with a payload type that has a fixed default.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The trader is signed in; tells the environment and whether the password is a temporary one.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderAuthRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Falls back to PROTO_TRADER_AUTH_RES when unset, so IHasPayloadType reports this
        /// message's type unless a caller assigns another.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Reads as an empty string when absent; ShouldSerializeEnvironment tells an absent
        /// environment from an empty one.
        /// </summary>
        private string __pbn__Environment;
        [ProtoMember(2, Name = @"environment")]
        [DefaultValue("")]
        public string Environment
        {
            get => __pbn__Environment ?? "";
            set => __pbn__Environment = value;
        }
        public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
        public void ResetEnvironment() => __pbn__Environment = null;

        /// <summary>
        /// Unset reads as false, so a reply without field 3 can't be told from one stating false
        /// unless ShouldSerializeTemporaryPassword is checked.
        /// </summary>
        private bool? __pbn__TemporaryPassword;
        [ProtoMember(3, Name = @"temporaryPassword")]
        public bool TemporaryPassword
        {
            get => __pbn__TemporaryPassword ?? default;
            set => __pbn__TemporaryPassword = value;
        }
        public bool ShouldSerializeTemporaryPassword() => __pbn__TemporaryPassword != null;
        public void ResetTemporaryPassword() => __pbn__TemporaryPassword = null;

        /// <summary>
        /// The cast is checked, so a negative PayloadType throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
