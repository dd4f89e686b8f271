/*
 * Holds an IP address and port to connect to, together with a host name passed as the one to
 * validate with SSL. ToString joins the host, the address and the port, separated by colons.
 */
using JetBrains.Annotations;

namespace Core.Framework.Extension.Connection
{
    public class ConnectionEndPoint
    {
        public ConnectionEndPoint(
            [NotNull]string hostNameToValidateWithSsl,
            [NotNull]string ipAddressToConnect,
            int port)
        {
            Host = hostNameToValidateWithSsl;
            IPAddressToConnect = ipAddressToConnect;
            Port = port;
        }

        [NotNull]
        public string Host { get; }

        [NotNull]
        public string IPAddressToConnect { get; }

        public int Port { get; }

        public override string ToString()
        {
            return $"{Host}:{IPAddressToConnect}:{Port}";
        }
    }
}
