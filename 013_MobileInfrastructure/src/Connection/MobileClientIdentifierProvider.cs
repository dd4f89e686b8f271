/*
 * Gives the connection layer a fixed client identifier string that never changes.
 */
using Common.Connection.Connection;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Connection
{
  [Export(InstanceKind.Single, typeof(IClientIdentifierProvider))]
  public class MobileClientIdentifierProvider : IClientIdentifierProvider
  {
    public string ClientIdentifier { get; } = "ctm-";
  }
}
