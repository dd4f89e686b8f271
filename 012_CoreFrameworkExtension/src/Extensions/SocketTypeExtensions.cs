/*
 * Maps the framework's SocketType enum onto System.Net.Sockets.SocketType by member name, with one
 * case per member.
 */
using System;
using SystemType = System.Net.Sockets.SocketType;

namespace Core.Framework.Extension.Extensions {
    using Framework = Core.Framework.Extension.Sockets;

    public static class SocketTypeExtensions {
        public static SystemType ToSystemType(this Framework.SocketType socketType) {
            // Matching by name keeps the result right even if the numeric values of the two enums
            // differ.
            switch (socketType) {
                case Framework.SocketType.Unknown:
                    return SystemType.Unknown;
                case Framework.SocketType.Stream:
                    return SystemType.Stream;
                case Framework.SocketType.Dgram:
                    return SystemType.Dgram;
                case Framework.SocketType.Raw:
                    return SystemType.Raw;
                case Framework.SocketType.Rdm:
                    return SystemType.Rdm;
                case Framework.SocketType.Seqpacket:
                    return SystemType.Seqpacket;
            }

            // Values without a case, such as a cast integer, throw ArgumentOutOfRangeException
            // with the value attached.
            throw new ArgumentOutOfRangeException(nameof(socketType), socketType, null);
        }
    }
}
