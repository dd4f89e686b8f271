using System;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// Maps the payload type codes of one message family to their contract types.
    /// </summary>
    public interface IProtobufTypesMapModule
    {
        /// <summary>
        /// Returns the contract type for the code, or null when this module does not know it.
        /// </summary>
        Type TryGetProtoTypeFor(uint payloadType);
    }
}
