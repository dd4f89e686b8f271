/*
 * Renders a protobuf object as a string meant for log output.
 */
namespace Mobile.Infrastructure.Blotter.Translators
{
    public interface IProtoLogFormatter
    {
        string FormatForLog(object protoObject);
    }
}
