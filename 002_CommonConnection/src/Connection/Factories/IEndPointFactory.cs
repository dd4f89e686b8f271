/*
 * Creates an end point from a host name and a port.
 */
using Core.Framework.Extension.Sockets;

namespace Common.Connection.Connection.Factories;

public interface IEndPointFactory
{
    IEndPoint CreateDnsEndPoint(string host, int port);
}
