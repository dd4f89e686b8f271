/*
 * Turns a protobuf object into an object that can be written to a log.
 */
namespace Common.Connection.Log
{
    public interface IProtoObjectLogger
    {
        object GetLogMessageFor(object protobufObject);
    }
}
