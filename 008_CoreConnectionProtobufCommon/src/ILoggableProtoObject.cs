namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// A protobuf object that writes its own fields into a log builder.
    /// </summary>
    public interface ILoggableProtoObject
    {
        void Log(IProtoLogBuilder protoLogger);
    }
}
