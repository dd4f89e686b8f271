using System;
using System.Collections.Concurrent;
using Core.Connection.Protobuf.Common;

namespace Common.Connection
{
    /// <summary>
    /// Payload type codes and their contract types, as the map modules give them. The first module
    /// that knows a code wins; each answer, a miss included, is kept after the first lookup.
    /// </summary>
    public sealed class ProtobufTypesMapping
    {
        private readonly IProtobufTypesMapModule[] _modules;
        private readonly ConcurrentDictionary<uint, Type> _types = new ConcurrentDictionary<uint, Type>();

        public ProtobufTypesMapping(IProtobufTypesMapModule[] modules)
        {
            _modules = modules;
        }

        /// <summary>
        /// Null when no module knows the code.
        /// </summary>
        public Type TryGetType(uint payloadType)
        {
            return _types.GetOrAdd(payloadType, FindType);
        }

        private Type FindType(uint payloadType)
        {
            foreach (var module in _modules)
            {
                var type = module.TryGetProtoTypeFor(payloadType);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }
    }
}
