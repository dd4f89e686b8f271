/*
 * A response contract for the geo-IP lookup with the payload tag plus four optional strings on
 * fields 2 to 5: ipAddress, continentCode, continentName and countryIsoCode. Every string follows
 * one pattern. A nullable backing field records whether a value was assigned, the getter
 * substitutes "" when unset, ShouldSerialize lets protobuf-net skip unset fields, and Reset clears
 * presence.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHGeoIpCountryRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_GEO_IP_COUNTRY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GEO_IP_COUNTRY_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Null here means field 2 was never set or was reset, which is different from an empty
        /// string that was set.
        /// </summary>
        private string __pbn__IpAddress;
        [ProtoMember(2, Name = "ipAddress")]
        [DefaultValue("")]
        public string IpAddress { get => this.__pbn__IpAddress ?? ""; set => this.__pbn__IpAddress = value; }
        /// <summary>
        /// ipAddress is written only when the backing value is non-null.
        /// </summary>
        public bool ShouldSerializeIpAddress() => this.__pbn__IpAddress != null;
        public void ResetIpAddress() => this.__pbn__IpAddress = null;

        private string __pbn__ContinentCode;
        /// <summary>
        /// This is field 3. Values are stored as received, with no format check on the code.
        /// </summary>
        [ProtoMember(3, Name = "continentCode")]
        [DefaultValue("")]
        public string ContinentCode { get => this.__pbn__ContinentCode ?? ""; set => this.__pbn__ContinentCode = value; }
        public bool ShouldSerializeContinentCode() => this.__pbn__ContinentCode != null;
        public void ResetContinentCode() => this.__pbn__ContinentCode = null;

        private string __pbn__ContinentName;
        [ProtoMember(4, Name = "continentName")]
        [DefaultValue("")]
        public string ContinentName { get => this.__pbn__ContinentName ?? ""; set => this.__pbn__ContinentName = value; }
        public bool ShouldSerializeContinentName() => this.__pbn__ContinentName != null;
        public void ResetContinentName() => this.__pbn__ContinentName = null;

        private string __pbn__CountryIsoCode;
        /// <summary>
        /// This is field 5. Reading gives "" when the field was absent.
        /// </summary>
        [ProtoMember(5, Name = "countryIsoCode")]
        [DefaultValue("")]
        public string CountryIsoCode { get => this.__pbn__CountryIsoCode ?? ""; set => this.__pbn__CountryIsoCode = value; }
        public bool ShouldSerializeCountryIsoCode() => this.__pbn__CountryIsoCode != null;
        public void ResetCountryIsoCode() => this.__pbn__CountryIsoCode = null;

        /// <summary>
        /// Converts the tag to uint for IHasPayloadType with a checked cast, so a negative tag
        /// throws instead of wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
