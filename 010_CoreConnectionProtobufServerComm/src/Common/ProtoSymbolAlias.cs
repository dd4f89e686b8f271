/*
 * Carries one symbol's name with its Autochartist and Trading Central aliases as a protobuf-net
 * contract, and serves as the element type of the alias list response. Each alias is kept in a
 * nullable backing field, so "never set" and "set to empty" stay distinct: the getters hide that
 * difference, while the ShouldSerialize and Reset pairs decide whether tag 2 or 3 goes on the
 * wire.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The names a symbol has at the analytics providers.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbolAlias : IExtensible
    {
        /// <summary>
        /// Keeps fields with tags this class does not know, met while reading, so they are written
        /// back out unchanged; GetExtensionObject creates it only when asked to.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        /// <summary>
        /// Null means the alias was never set, and the getter reports that as "". Assigning ""
        /// makes ShouldSerializeAutochartistAlias true, so an empty string is then sent explicitly.
        /// </summary>
        private string __pbn__AutochartistAlias;
        [ProtoMember(2, Name = @"autochartistAlias")]
        [DefaultValue("")]
        public string AutochartistAlias
        {
            get => __pbn__AutochartistAlias ?? "";
            set => __pbn__AutochartistAlias = value;
        }
        public bool ShouldSerializeAutochartistAlias() => __pbn__AutochartistAlias != null;
        public void ResetAutochartistAlias() => __pbn__AutochartistAlias = null;

        private string __pbn__TradingCentralAlias;
        [ProtoMember(3, Name = @"tradingCentralAlias")]
        [DefaultValue("")]
        public string TradingCentralAlias
        {
            get => __pbn__TradingCentralAlias ?? "";
            set => __pbn__TradingCentralAlias = value;
        }
        public bool ShouldSerializeTradingCentralAlias() => __pbn__TradingCentralAlias != null;
        public void ResetTradingCentralAlias() => __pbn__TradingCentralAlias = null;
    }
}
