/*
 * Base synchronous contract that maps one proto object to one domain object, contravariant in the
 * input and covariant in the output.
 */
namespace Common.Infrastructure.Server.Translators;

public interface ITranslator<in TProto, out TDomain>
{
    TDomain ToDomain(TProto protoObject);
}
