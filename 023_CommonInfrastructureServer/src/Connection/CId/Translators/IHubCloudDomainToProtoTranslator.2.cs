/*
 * Converts a domain object into a protobuf message, returned as object.
 */
namespace Common.Infrastructure.Server.Connection.CId.Translators;

public interface IHubCloudDomainToProtoTranslator<in TDomainObject>
{
    object ToProto(TDomainObject domainObject);
}
