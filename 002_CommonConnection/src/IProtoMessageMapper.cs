using System;

namespace Common.Connection
{
    public interface IProtoMessageMapper
    {
        /// <summary>
        ///  Returns .NET type based on application specific protobuf type id
        /// </summary>
        /// <param name="payloadType"> Application specific protobuf type id</param>
        Type GetTypeByPayloadType(uint payloadType);

        /// <summary>
        ///  Returns application specific protobuf type id based on .NET message object
        /// </summary>
        /// <param name="message"> protobuf message object</param>
        uint GetPayloadTypeForMessage(object message);

        /// <summary>
        /// Tells whether the message's type has a payload id.
        /// </summary>
        bool HasPayloadType(object message);
        bool Contains(uint payloadType);
    }
}
