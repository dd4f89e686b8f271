using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Connection.Implementation
{
    /// <summary>
    /// Gives the mapping of the message families every client speaks: the envelope, the common
    /// messages and models, the CId hub, the Java mirror and the trading server messages. A
    /// subclass adds its own modules by overriding GetModules.
    /// </summary>
    public abstract class ProtoMessageTypesProviderBase : IProtoMessageTypesProvider
    {
        public ProtobufTypesMapping GetMapping()
        {
            return new ProtobufTypesMapping(GetModules());
        }

        protected virtual IProtobufTypesMapModule[] GetModules()
        {
            return new IProtobufTypesMapModule[]
            {
                new ProtoMessageMapModule(),
                new CommonMessagesMapModule(),
                new CommonModelMessagesMapModule(),
                new CIDMessagesMapModule(),
                new JMMessagesMapModule(),
                new CSMessagesMapModule()
            };
        }
    }
}
