using ProtoBuf;

namespace Core.Connection.Protobuf.Common
{
    [ProtoContract]
    public class ProtoIntRange : IExtensible
    {
        private IExtension __pbn__extensionData;
        private int? __pbn__From;
        private int? __pbn__To;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"from")]
        public int From { get => __pbn__From ?? default; set => __pbn__From = value; }
        public bool ShouldSerializeFrom() => __pbn__From != null;
        public void ResetFrom() => __pbn__From = null;

        [ProtoMember(2, Name = @"to")]
        public int To { get => __pbn__To ?? default; set => __pbn__To = value; }
        public bool ShouldSerializeTo() => __pbn__To != null;
        public void ResetTo() => __pbn__To = null;
    }
    
    [ProtoContract]
    public class ProtoLongRange : IExtensible
    {
        private IExtension __pbn__extensionData;
        private long? __pbn__From;
        private long? __pbn__To;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"from")]
        public long From { get => __pbn__From ?? default; set => __pbn__From = value; }
        public bool ShouldSerializeFrom() => __pbn__From != null;
        public void ResetFrom() => __pbn__From = null;

        [ProtoMember(2, Name = @"to")]
        public long To { get => __pbn__To ?? default; set => __pbn__To = value; }
        public bool ShouldSerializeTo() => __pbn__To != null;
        public void ResetTo() => __pbn__To = null;
    }
    
    [ProtoContract]
    public class ProtoDoubleRange : IExtensible
    {
        private IExtension __pbn__extensionData;
        private double? __pbn__From;
        private double? __pbn__To;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"from")]
        public double From { get => __pbn__From ?? default; set => __pbn__From = value; }
        public bool ShouldSerializeFrom() => __pbn__From != null;
        public void ResetFrom() => __pbn__From = null;

        [ProtoMember(2, Name = @"to")]
        public double To { get => __pbn__To ?? default; set => __pbn__To = value; }
        public bool ShouldSerializeTo() => __pbn__To != null;
        public void ResetTo() => __pbn__To = null;
    }

    [ProtoContract]
    public class ProtoGeoInfo : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private string __pbn__CountryIsoCode;
        private string __pbn__CityName;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"countryIsoCode")]
        [System.ComponentModel.DefaultValue("")]
        public string CountryIsoCode { get => __pbn__CountryIsoCode ?? ""; set => __pbn__CountryIsoCode = value; }
        public bool ShouldSerializeCountryIsoCode() => __pbn__CountryIsoCode != null;
        public void ResetCountryIsoCode() => __pbn__CountryIsoCode = null;

        [ProtoMember(2, Name = @"cityName")]
        [System.ComponentModel.DefaultValue("")]
        public string CityName { get => __pbn__CityName ?? ""; set => __pbn__CityName = value; }
        public bool ShouldSerializeCityName() => __pbn__CityName != null;
        public void ResetCityName() => __pbn__CityName = null;
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(this.CityName, "CityName")
                .Property(this.CountryIsoCode, "CountryIsoCode");
        }
    }
}
