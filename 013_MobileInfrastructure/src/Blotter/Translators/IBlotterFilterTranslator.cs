/*
 * Converts blotter filters in both directions between their protobuf form and the domain
 * interface.
 */
using Mobile.Domain.Blotter.Filter;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
  public interface IBlotterFilterTranslator
  {
    IBlotterFilter ToDomain(ProtoBlotterFilter protoFilter);

    ProtoBlotterFilter ToProto(IBlotterFilter domainFilter);
  }
}
