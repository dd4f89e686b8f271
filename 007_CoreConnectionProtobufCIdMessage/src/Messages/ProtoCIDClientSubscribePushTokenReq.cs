/*
 * Protobuf-net request of type CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_REQ carrying a registration token,
 * a broker name and an operating system as required fields 2 to 4. It also has an optional
 * localization string and timezone shift, and IHasPayloadType exposes its type tag as a uint.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDClientSubscribePushTokenReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// The three required properties are plain auto-properties with no unset tracking. Until
        /// they are assigned, the strings are null and System holds
        /// default(ProtoCIDOperationSystem).
        /// </summary>
        [ProtoMember(2, Name = "registrationToken", IsRequired = true)]
        public string RegistrationToken { get; set; }

        [ProtoMember(3, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(4, Name = "system", IsRequired = true)]
        public ProtoCIDOperationSystem System { get; set; }

        /// <summary>
        /// Localization falls back to an empty string when unset.
        /// </summary>
        private string __pbn__Localization;
        [ProtoMember(5, Name = "localization")]
        [DefaultValue("")]
        public string Localization { get => this.__pbn__Localization ?? ""; set => this.__pbn__Localization = value; }
        public bool ShouldSerializeLocalization() => this.__pbn__Localization != null;
        public void ResetLocalization() => this.__pbn__Localization = null;

        /// <summary>
        /// No unit is fixed here for TimezoneShift. When unset it reads as 0, and
        /// ShouldSerializeTimezoneShift tells that apart from an explicit zero shift.
        /// </summary>
        private long? __pbn__TimezoneShift;
        [ProtoMember(6, Name = "timezoneShift")]
        public long TimezoneShift { get => this.__pbn__TimezoneShift ?? default; set => this.__pbn__TimezoneShift = value; }
        public bool ShouldSerializeTimezoneShift() => this.__pbn__TimezoneShift != null;
        public void ResetTimezoneShift() => this.__pbn__TimezoneShift = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
