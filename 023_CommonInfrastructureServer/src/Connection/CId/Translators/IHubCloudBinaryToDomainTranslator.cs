/*
 * Builds a domain object from a hub cloud key, version and binary data.
 */
namespace Common.Infrastructure.Server.Connection.CId.Translators;

public interface IHubCloudBinaryToDomainTranslator<out TDomainObject>
{
    TDomainObject ToDomain(string key, long version, byte[] data);
}
