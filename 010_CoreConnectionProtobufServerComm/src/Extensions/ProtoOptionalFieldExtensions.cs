namespace Core.Connection.Protobuf.Server.Extensions
{
    public static class ProtoOptionalFieldExtensions
    {
        /// <summary>
        /// Null when the optional field was not set on the message.
        /// </summary>
        public static long? ToLongIfSpecified(this long value, bool isSpecified)
        {
            return isSpecified ? value : (long?)null;
        }
    }
}
