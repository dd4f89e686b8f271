using System;

namespace Core.Connection.Protobuf.Server.Serialization
{
    /// <summary>
    /// Names the version of the protocol definitions the message contracts of an assembly were
    /// generated from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ProtobufVersionAttribute : Attribute
    {
        public ProtobufVersionAttribute(string protobufVersion)
        {
            ProtobufVersion = protobufVersion;
        }

        public string ProtobufVersion { get; }
    }
}
