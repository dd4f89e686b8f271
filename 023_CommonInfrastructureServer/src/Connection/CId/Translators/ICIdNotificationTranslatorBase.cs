/*
 * Generic two-way translator between a protobuf type and a domain type.
 */
namespace Common.Infrastructure.Server.Connection.CId.Translators;

public interface ICIdNotificationTranslatorBase<TProto, TDomain>
{
    TDomain ToDomain(TProto proto);
    TProto ToProto(TDomain domain);
}
