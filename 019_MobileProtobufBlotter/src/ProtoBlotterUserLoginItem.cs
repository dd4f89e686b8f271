/*
 * Records the context of a user login: application and device names, client IP, country ISO code,
 * city and coordinates, all as optional protobuf fields. Each getter falls back to "" or 0 when
 * its field is absent. Log passes each value together with its ShouldSerialize result, so the
 * logger can tell absent fields from real values.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoBlotterUserLoginItem : IExtensible, ILoggableProtoObject
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;
        
        /// <summary>
        /// Every string member follows the same pattern. A null backing field means unset, and the
        /// getter returns "" in that case. ShouldSerialize reports whether the field will be
        /// written, and Reset clears it back to unset.
        /// </summary>
        [ProtoMember(1, Name = @"appName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string AppName
        {
            get => __pbn__AppName ?? "";
            set => __pbn__AppName = value;
        }
        public bool ShouldSerializeAppName() => __pbn__AppName != null;
        public void ResetAppName() => __pbn__AppName = null;
        private string __pbn__AppName;
        
        [ProtoMember(2, Name = @"deviceName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string DeviceName
        {
            get => __pbn__DeviceName ?? "";
            set => __pbn__DeviceName = value;
        }
        public bool ShouldSerializeDeviceName() => __pbn__DeviceName != null;
        public void ResetDeviceName() => __pbn__DeviceName = null;
        private string __pbn__DeviceName;
        
        /// <summary>
        /// ClientIp is kept as plain text with no parsing or format check here. Whatever string is
        /// assigned is written as tag 3.
        /// </summary>
        [ProtoMember(3, Name = @"clientIp")]
        [global::System.ComponentModel.DefaultValue("")]
        public string ClientIp
        {
            get => __pbn__ClientIp ?? "";
            set => __pbn__ClientIp = value;
        }
        public bool ShouldSerializeClientIp() => __pbn__ClientIp != null;
        public void ResetClientIp() => __pbn__ClientIp = null;
        private string __pbn__ClientIp;
        
        [ProtoMember(4, Name = @"countryIsoCode")]
        [global::System.ComponentModel.DefaultValue("")]
        public string CountryIsoCode
        {
            get => __pbn__CountryIsoCode ?? "";
            set => __pbn__CountryIsoCode = value;
        }
        public bool ShouldSerializeCountryIsoCode() => __pbn__CountryIsoCode != null;
        public void ResetCountryIsoCode() => __pbn__CountryIsoCode = null;
        private string __pbn__CountryIsoCode;
        
        [ProtoMember(5, Name = @"city")]
        [global::System.ComponentModel.DefaultValue("")]
        public string City
        {
            get => __pbn__City ?? "";
            set => __pbn__City = value;
        }
        public bool ShouldSerializeCity() => __pbn__City != null;
        public void ResetCity() => __pbn__City = null;
        private string __pbn__City;

        /// <summary>
        /// Latitude and Longitude use nullable doubles underneath because 0 is a valid coordinate.
        /// Without the null state, a login at 0,0 could not be told apart from one with no
        /// location. Each coordinate carries its own flag, so one can be set while the other is
        /// absent.
        /// </summary>
        [ProtoMember(6, Name = @"latitude")]
        public double Latitude
        {
            get => __pbn__Latitude ?? 0D;
            set => __pbn__Latitude = value;
        }
        public bool ShouldSerializeLatitude() => __pbn__Latitude != null;
        public void ResetLatitude() => __pbn__Latitude = null;
        private double? __pbn__Latitude;
        
        [ProtoMember(7, Name = @"longitude")]
        public double Longitude
        {
            get => __pbn__Longitude ?? 0D;
            set => __pbn__Longitude = value;
        }
        public bool ShouldSerializeLongitude() => __pbn__Longitude != null;
        public void ResetLongitude() => __pbn__Longitude= null;
        private double? __pbn__Longitude;

        /// <summary>
        /// The log order differs from the tag order, which only affects the log output. Because
        /// every call passes a presence flag, an unset City logs as absent rather than as an empty
        /// string.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
            => protoLogger.Property(AppName, ShouldSerializeAppName(), nameof(AppName))
                .Property(City, ShouldSerializeCity(), nameof(City))
                .Property(ClientIp, ShouldSerializeClientIp(), nameof(ClientIp))
                .Property(CountryIsoCode, ShouldSerializeCountryIsoCode(), nameof(CountryIsoCode))
                .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName))
                .Property(Latitude, ShouldSerializeLatitude(), nameof(Latitude))
                .Property(Longitude, ShouldSerializeLongitude(), nameof(Longitude));
    }
}
