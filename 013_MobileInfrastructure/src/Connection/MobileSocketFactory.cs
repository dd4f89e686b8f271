/*
 * Creates every socket as an IPv6 socket with IPv6-only turned off, so one dual-mode socket can
 * reach both IPv6 and IPv4 hosts. The connect timeout is read from build configuration once, when
 * the factory is built.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Sockets;

namespace Mobile.Infrastructure.Connection
{
  [Export(InstanceKind.Single, typeof(ISocketFactory))]
  public class MobileSocketFactory : ISocketFactory
  {
    private readonly int _connectTimeoutInSeconds;

    public MobileSocketFactory(IBuildConfiguration buildConfiguration)
    {
      _connectTimeoutInSeconds = buildConfiguration.SocketConnectTimeoutInSeconds;
    }

    public ISocket CreateSocket(SocketType socketType, ProtocolType protocolType)
    {
      var mobileSocket = new MobileSocketWrapper(AddressFamily.InterNetworkV6, socketType, protocolType, _connectTimeoutInSeconds);
      mobileSocket.DisableIpv6Only();
      return mobileSocket;
    }
  }
}
