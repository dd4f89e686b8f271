/*
 * Translates a domain object to its proto form. TDomain is contravariant and TProto is covariant.
 */
namespace Common.Infrastructure
{
    public interface IDomainToProtoTranslator<out TProto, in TDomain>
    {
        TProto ToProto(TDomain domainObject);
    }
}
