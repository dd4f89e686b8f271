using System.Reflection;
using Core.Connection.Protobuf.Common;

namespace Server
{
    /// <summary>
    /// Payload type code to contract type, for the messages one kind of connection carries. Each contract of the project
    /// names its own code (<see cref="IHasPayloadType"/>), so the map is read from the contracts themselves: those of
    /// the common family (008) and of the families the connection speaks.
    /// </summary>
    public sealed class PayloadTypes
    {
        public const string CommonFamily = "Core.Connection.Protobuf.Common";
        public const string CIdFamily = "Core.Connection.Protobuf.CId.Messages";
        public const string TradingFamily = "Core.Connection.Protobuf.Server.Common";
        public const string CopyFamily = "Core.Connection.Protobuf.JavaMirror.Messages";
        public const string BlotterFamily = "Mobile.Protobuf.Blotter";

        private readonly Dictionary<uint, Type> _types = new();

        /// <summary>The first family named wins a code that two families share.</summary>
        public PayloadTypes(params string[] families)
        {
            var contracts = typeof(ProtoMessage).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IHasPayloadType).IsAssignableFrom(t)
                            && t.GetConstructor(Type.EmptyTypes) != null && t != typeof(ProtoMessage))
                .ToLookup(t => t.Namespace);
            foreach (var family in families)
            {
                foreach (var type in contracts[family].OrderBy(t => t.Name, StringComparer.Ordinal))
                {
                    var code = ((IHasPayloadType)Activator.CreateInstance(type)).PayloadType;
                    _types.TryAdd(code, type);
                }
            }
        }

        public Type Find(uint payloadType) => _types.GetValueOrDefault(payloadType);

        public int Count => _types.Count;
    }
}
